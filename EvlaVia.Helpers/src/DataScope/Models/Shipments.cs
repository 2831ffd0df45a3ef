using System.Collections.Generic;
using System.Xml.Serialization;

namespace EvlaVia.Helpers.DataScope.Models
{
    /// <summary>
    /// A shipment file the DataScope packing station writes: the orders packed, and the cartons (Pack) or pallets (Tare) with
    /// their weights and sizes.
    /// </summary>
    [XmlRoot("Shipments")]
    public class Shipments
    {
        public Shipment Shipment { get; set; }
    }

    public class Shipment
    {
        public string Number { get; set; }
        public int Cartons { get; set; }
        public string Printer { get; set; }

        [XmlElement("Order")]
        public List<ShipmentOrder> Order { get; set; } = new List<ShipmentOrder>();

        [XmlElement("Tare")]
        public List<Tare> Tare { get; set; } = new List<Tare>();

        [XmlElement("Pack")]
        public List<Pack> Pack { get; set; } = new List<Pack>();
    }

    public class ShipmentOrder
    {
        public string Number { get; set; }
        public string Dispatch { get; set; }
    }

    public class Pack
    {
        public string Number { get; set; }
        public double Weight { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class Tare
    {
        public double Weight { get; set; }
        public double Length { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }

        [XmlElement("Pack")]
        public List<Pack> Pack { get; set; } = new List<Pack>();
    }
}
