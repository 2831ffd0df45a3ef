/*
 * Name/value string pair; ExtensibilityRelatedTable keeps a list of these as its arguments.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class ExtensibilityArgument
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
