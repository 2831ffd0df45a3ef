/*
 * Currency and amount strings plus a Type; Type here is this namespace's class, not System.Type.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class DeclaredValue
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
        public Type Type { get; set; }
    }
}
