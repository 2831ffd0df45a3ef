/*
 * Data contracts for a menu: EmaMenu pairs a success flag with one root MenuItem, and each
 * MenuItem keeps its children in menuitems, so the menu forms a tree of any depth.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EVMETEC.UI.Service.Model.Common.V1.Menu
{
    [DataContract]
    public class EmaMenu
    {
        [DataMember]
        public bool Success { get; set; }
        [DataMember]
        public MenuItem Menu { get; set; }
    }

    [DataContract]
    public class MenuItem
    {
        public MenuItem()
        {
            // Starts each constructed item with an empty child list so callers can add children at
            // once; DataContractSerializer does not run constructors, so a deserialized item with
            // no menuitems element keeps null.
            menuitems = new List<MenuItem>();
        }

        [DataMember]
        public string type { get; set; }
        [DataMember]
        public string id { get; set; }
        [DataMember]
        public string caption { get; set; }
        [DataMember]
        public string description { get; set; }
        [DataMember]
        public string name { get; set; }
        [DataMember]
        public string icon { get; set; }
        [DataMember]
        public string SelectionTextLabel { get; set; }
        [DataMember]
        public string CategoryDesc { get; set; }
        [DataMember]
        public string SubCategoryDesc { get; set; }
        [DataMember]
        public string SubCategoryTileDesc { get; set; }
        [DataMember]
        public bool SelectedByDefault { get; set; }
        [DataMember]
        public bool NewUiEnabled { get; set; }
        [DataMember]
        public List<MenuItem> menuitems { get; set; }
    }
}
