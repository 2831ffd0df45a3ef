/*
 * Data contract carrying three strings for an external drill: a drill type, a field name and the
 * value to use.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Data
{
    [DataContract]
    public class ExternalDrillParameters
    {
        [DataMember]
        public string DrillType { get; set; }

        [DataMember]
        public string FieldName { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
