/*
 * A data contract request that names a report file, carrying the client and request ids that
 * IHasClientRequest requires.
 */
using EVMETEC.FormsAndReporting.Model.Common;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.FormsAndReporting.Model
{
    [DataContract]
    public class GetBasicReportInfo : IHasClientRequest
    {
        [DataMember]
        public virtual string ClientId { get; set; }
        [DataMember]
        public virtual string RequestId { get; set; }
        [DataMember]
        public virtual string ReportFilename { get; set; }
    }
}
