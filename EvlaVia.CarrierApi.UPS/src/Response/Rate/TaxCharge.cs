/*
 * One tax entry: its type and monetary value, with no currency code.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class TaxCharge
    {
        public string Type { get; set; }
        public string MonetaryValue { get; set; }
    }
}
