/*
 * Charges for added service options as a currency code and amount text.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class ServiceOptionsCharges
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
    }
}
