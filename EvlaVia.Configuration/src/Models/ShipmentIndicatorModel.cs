namespace EvlaVia.Configuration.Models
{
    /// <summary>One row of the shipment-indicator grid.</summary>
    public class ShipmentIndicatorModel
    {
        public int Id { get; set; }
        public string Indicator { get; set; }
        public bool IsFirstRow { get; set; }
        public bool IsEmptyRow { get; set; }
    }
}
