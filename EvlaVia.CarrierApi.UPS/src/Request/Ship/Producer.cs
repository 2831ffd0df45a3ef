namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Producer
    {
        public string CompanyName { get; set; }
        public string TaxIdentificationNumber { get; set; }
        public Phone Phone { get; set; }
        public Address Address { get; set; }
    }
}
