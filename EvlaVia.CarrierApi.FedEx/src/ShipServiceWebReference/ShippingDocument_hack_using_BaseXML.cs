using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace EvlaVia.CarrierApi.FedEx.ShipServiceWebReference
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fedex.com/ws/ship/v26")]
    public class ShippingDocument
    {
        public ReturnedShippingDocumentType Type { get; set; }

        [XmlIgnore]
        public bool TypeSpecified { get; set; }

        [XmlElement("Localizations")]
        public Localization[] Localizations { get; set; }

        public ShippingDocumentGroupingType Grouping { get; set; }

        [XmlIgnore]
        public bool GroupingSpecified { get; set; }

        public ShippingDocumentDispositionType ShippingDocumentDisposition { get; set; }

        [XmlIgnore]
        public bool ShippingDocumentDispositionSpecified { get; set; }

        public string AccessReference { get; set; }

        public ShippingDocumentImageType ImageType { get; set; }

        [XmlIgnore]
        public bool ImageTypeSpecified { get; set; }

        [XmlElement(DataType = "nonNegativeInteger")]
        public string Resolution { get; set; }

        [XmlElement(DataType = "nonNegativeInteger")]
        public string CopiesToPrint { get; set; }

        [XmlElement("Parts")]
        public ShippingDocumentPart[] Parts { get; set; }
    }

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4161.0")]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://fedex.com/ws/ship/v26")]
    public class ShippingDocumentPart
    {
        [XmlElement(DataType = "positiveInteger")]
        public string DocumentPartSequenceNumber { get; set; }

        [XmlElement(DataType = "base64Binary")]
        public byte[] Image { get; set; }
    }
}
