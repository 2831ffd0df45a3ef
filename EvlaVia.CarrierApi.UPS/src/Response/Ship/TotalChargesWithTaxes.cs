/*
 * Total charges including taxes, as a currency code and amount text.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class TotalChargesWithTaxes
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
    }
}
