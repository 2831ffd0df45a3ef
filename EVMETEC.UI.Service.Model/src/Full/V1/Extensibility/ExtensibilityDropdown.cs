/*
 * One dropdown entry, held as a display string and a data string; ExtensibilityDBColumn keeps a
 * list of them.
 */
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Extensibility
{
    public class ExtensibilityDropdown
    {
        [DataMember]
        public string DisplayValue { get; set; }

        [DataMember]
        public string DataValue { get; set; }
    }
}
