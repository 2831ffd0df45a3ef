namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class CreditCard
    {
        public string Type { get; set; }
        public string Number { get; set; }
        public string ExpirationDate { get; set; }
        public string SecurityCode { get; set; }
        public Address Address { get; set; }
    }
}
