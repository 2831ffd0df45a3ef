/*
 * Base service charge as a currency code and a monetary amount kept as text.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class BaseServiceCharge
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
    }
}
