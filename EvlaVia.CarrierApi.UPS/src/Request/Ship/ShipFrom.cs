namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ShipFrom
    {
        public string Name { get; set; }
        public string AttentionName { get; set; }
        public Phone Phone { get; set; }
        public Address Address { get; set; }
    }
}
