/*
 * Defines the payload for a lookup popup: messages, pinned columns, a data-manager name string,
 * tabs of fields and a string tree. PinnedColumnList, TabsInfo and Node carry both XmlSerializer
 * and DataContract attributes with the same names (PinnedColumns, Tabs, Tree). The same objects
 * can therefore be read from XML and then sent as data contracts with matching element names.
 * TabInfo and TabFieldInfo carry no attributes of their own and take default names.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace EVMETEC.UI.Service.Model.Full.V1.Lookup
{
    /// <summary>
    /// Contains the definitions for what to show when a typeahead popup window displays
    /// </summary>
    [DataContract]
    public class LookupFieldsInfo
    {
        [DataMember]
        public LookupMessages Messages { get; set; }
        [DataMember]
        public PinnedColumnList PinnedColumns { get; set; }
        [DataMember]
        public string PopupDataManager { get; set; }
        [DataMember]
        public TabsInfo Tabs { get; set; }
        [DataMember]
        public Node<string> Tree { get; set; }
    }

    [DataContract]
    public class LookupMessages
    {
        [DataMember]
        public string Button { get; set; }

        [DataMember]
        public string Text { get; set; }

        /// <summary>
        /// Named TypeString on the wire, not Type.
        /// </summary>
        [DataMember(Name = "TypeString")]
        public string Type { get; set; }
    }

    [XmlRoot(ElementName = "PinnedColumns", Namespace = "", IsNullable = false)]
    [DataContract(Name = "PinnedColumns")]
    public class PinnedColumnList
    {
        /// <summary>
        /// Each entry is a repeated element named string directly under PinnedColumns in XML, and
        /// the data member is also named string.
        /// </summary>
        [XmlElement("string")]
        [DataMember(Name = "string")]
        public List<string> String { get; set; }
    }

    [XmlRoot(ElementName = "Tabs", Namespace = "", IsNullable = false)]
    [DataContract(Name = "Tabs")]
    public class TabsInfo
    {
        /// <summary>
        /// XmlElement flattens the list, so each TabInfo appears as a repeated Tab element directly
        /// under Tabs with no extra wrapper.
        /// </summary>
        [XmlElement("Tab")]
        [DataMember]
        public List<TabInfo> Tab { get; set; }
    }

    public class TabInfo
    {
        public string Name { get; set; }

        /// <summary>
        /// XmlSerializer writes this as a Fields wrapper holding one Field element per item;
        /// IsNullable false means null items get no nil element.
        /// </summary>
        [XmlArrayItem("Field", IsNullable = false)]
        public List<TabFieldInfo> Fields { get; set; }
    }

    /// <summary>
    /// Id and Position are ints and default to 0; Name and ReturnTo stay null until set.
    /// </summary>
    public class TabFieldInfo
    {
        public string Name { get; set; }
        public int Id { get; set; }
        public string ReturnTo { get; set; }
        public int Position { get; set; }
    }

    [XmlRoot(ElementName = "Tree", Namespace = "", IsNullable = false)]
    [DataContract(Name = "Tree")]
    public class Node<TIn>
    {
        [DataMember]
        public TIn Data { get; set; }

        [DataMember]
        public TIn Parent { get; set; }

        [DataMember(Name = "Childs")]
        public List<Node<TIn>> Children { get; set; }

        [DataMember]
        public string SharedData { get; set; }

        /// <summary>
        /// Children starts empty when a node is built in code. DataContractSerializer does not run
        /// this constructor, so a deserialized node with no Childs member keeps Children null.
        /// </summary>
        public Node()
        {
            Children = new List<Node<TIn>>();
        }
    }
}
