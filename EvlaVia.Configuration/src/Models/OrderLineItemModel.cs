namespace EvlaVia.Configuration.Models
{
    /// <summary>
    /// A line of the loaded orders as the line-selection grid shows it.
    /// </summary>
    public class OrderLineItemModel
    {
        public int Id { get; set; }
        public string LineNumber { get; set; }
        public string PartNumber { get; set; }
        public string PartDesc { get; set; }
        public string Warehouse { get; set; }
        public string ShipTo { get; set; }
        public string ShipViaCode { get; set; }
        public bool BooleanFlag { get; set; }
    }
}
