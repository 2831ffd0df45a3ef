/*
 * Pairs a column definition with a related-table definition; neither is created by default, so
 * both are null until assigned.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class ExtensibilityProcess
    {
        [DataMember]
        public ExtensibilityDBColumn ExtensibilityDBColumn { get; set; }

        [DataMember]
        public ExtensibilityRelatedTable ExtensibilityRelatedTable { get; set; }
    }
}
