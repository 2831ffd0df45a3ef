/*
 * Data contract describing one ribbon section: its name, translation text and list of items.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace EVMETEC.UI.Service.Model.Full.V1.Ribbon
{
    [DataContract]
    public class RibbonSection
    {
        public RibbonSection()
        {
            // Deserialization bypasses this constructor, so Items may still be null.
            Items = new List<RibbonItem>();
        }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Translation { get; set; }

        [DataMember]
        public List<RibbonItem> Items { get; set; }
    }
}
