/*
 * Holds three data contract classes. RegisterClient carries a client's id, authorization token,
 * messaging service type and URI, and a request id, and it exposes a response status.
 * CrystalReportInfo describes a report file: its title, comments, document type, parameters and
 * command tables. CommandTable pairs a name with a block of text.
 */
using EVMETEC.FormsAndReporting.Model.Common;
using EVMETEC.FormsAndReporting.Model.Server;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.FormsAndReporting.Model
{
    [DataContract] 
    public class RegisterClient : IRegisterClient, IHasResponseStatus
    {
        [DataMember]
        public virtual string ClientId { get; set; }
        [DataMember]
        public virtual string ClientAuthorizationToken { get; set; }
        [DataMember]
        public virtual string MessagingServiceUri { get; set; }
        [DataMember]
        public virtual string RequestId { get; set; }
        /// <summary>
        /// Initialized to an empty status, so the property is non-null on a newly constructed
        /// instance.
        /// </summary>
        [DataMember]
        public virtual ResponseStatus ResponseStatus { get; set; } = new ResponseStatus();
        [DataMember]
        public virtual MessagingServiceType MessagingServiceType { get; set; }
    }

    [DataContract]
    public class CrystalReportInfo
    {
        [DataMember]
        public virtual string ReportFilename { get; set; }
        [DataMember]
        public virtual string Title { get; set; }
        [DataMember]
        public virtual string Comments { get; set; }
        /// <summary>
        /// Defaults to Report when not set on construction.
        /// </summary>
        [DataMember]
        public virtual DocumentType DocumentType { get; set; } = DocumentType.Report;
        /// <summary>
        /// Both lists start empty rather than null on construction, so items can be added without a
        /// null check.
        /// </summary>
        [DataMember]
        public virtual List<ReportingParameters> Parameters { get; set; } = new List<ReportingParameters>();
        [DataMember]
        public virtual List<CommandTable> CommandTables { get; set; } = new List<CommandTable>();
    }

    [DataContract]
    public class CommandTable : ICommandTable
    {
        [DataMember]
        public virtual string Name { get; set; }
        [DataMember]
        public virtual string Text { get; set; }
    }
}
