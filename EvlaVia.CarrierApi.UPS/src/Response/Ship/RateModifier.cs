/*
 * One rate adjustment: its type, description, currency and amount, all as raw strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class RateModifier
    {
        public string ModifierType { get; set; }
        public string ModifierDesc { get; set; }
        public string CurrencyCode { get; set; }
        public string Amount { get; set; }
    }
}
