/*
 * Describes a table joined in for extensibility. It holds the table name and join syntax text,
 * strings for a test result, an edited join and accepted results, and a list of named arguments.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class ExtensibilityRelatedTable
    {
        [DataMember]
        public string TableName { get; set; }

        [DataMember]
        public string JoinSyntax { get; set; }

        [DataMember]
        public string FailedTest { get; set; }

        [DataMember]
        public string EditedJoin { get; set; }

        [DataMember]
        public string AcceptedResults { get; set; }

        [DataMember]
        public List<ExtensibilityArgument> ExtensibilityArguments { get; set; }

        /// <summary>
        /// The argument list starts empty rather than null; every string member stays null until
        /// set.
        /// </summary>
        public ExtensibilityRelatedTable()
        {
            ExtensibilityArguments = new List<ExtensibilityArgument>();
        }
    }
}
