/*
 * Maps a MasterBillOfLading document for XmlSerializer down to the reference numbers of its
 * shipment: root, Shipments, one Shipment, then ReferenceNumbers holding repeated ReferenceNumber
 * elements. Each entry keeps its type attribute and its text, so a caller can pick a number out of
 * the list by type.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.Redwood
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot(ElementName = "MasterBillOfLading")]
    public class RedwoodResponse
    {
        [XmlElement(ElementName = "Shipments")]
        public Shipments Shipments { get; set; }

        [XmlAttribute(AttributeName = "xsi")]
        public string Xsi { get; set; }

        [XmlAttribute(AttributeName = "noNamespaceSchemaLocation")]
        public string NoNamespaceSchemaLocation { get; set; }

        /// <summary>
        /// Captures any text placed directly inside the root element, apart from its child
        /// elements.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [XmlRoot(ElementName = "Shipments")]
    public class Shipments
    {
        [XmlElement(ElementName = "Shipment")]
        public Shipment Shipment { get; set; }
    }

    [XmlRoot(ElementName = "Shipment")]
    public class Shipment
    {
        [XmlElement(ElementName = "ReferenceNumbers")]
        public ReferenceNumbers ReferenceNumbers { get; set; }
    }

    [XmlRoot(ElementName = "ReferenceNumbers")]
    public class ReferenceNumbers
    {
        /// <summary>
        /// Repeated ReferenceNumber elements are gathered into this list without a wrapper of their
        /// own.
        /// </summary>
        [XmlElement(ElementName = "ReferenceNumber")]
        public List<ReferenceNumber> ReferenceNumber { get; set; }
    }

    [XmlRoot(ElementName = "ReferenceNumber")]
    public class ReferenceNumber
    {
        [XmlAttribute(AttributeName = "type")]
        public string Type { get; set; }

        [XmlText]
        public string Text { get; set; }
    }


}
