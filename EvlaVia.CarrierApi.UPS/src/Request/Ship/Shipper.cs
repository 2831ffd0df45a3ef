namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Shipper
    {
        public string Name { get; set; }
        public string AttentionName { get; set; }
        public string TaxIdentificationNumber { get; set; }
        public Phone Phone { get; set; }
        public string ShipperNumber { get; set; }
        public string EMailAddress { get; set; }
        public Address Address { get; set; }
    }
}
