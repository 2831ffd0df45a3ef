namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class Shipper
    {
        public string Name { get; set; }
        public string ShipperNumber { get; set; }
        public Address Address { get; set; }
    }
}
