/*
 * Shipment total charges as a currency code and monetary string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class TotalCharges
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
    }
}
