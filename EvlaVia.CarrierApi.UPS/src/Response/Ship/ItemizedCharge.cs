namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class ItemizedCharge
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
        public string SubType { get; set; }
    }
}
