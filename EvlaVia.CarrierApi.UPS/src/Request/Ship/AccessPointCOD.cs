/*
 * Currency code and amount pair; the amount stays a string, not a decimal.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class AccessPointCOD
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
    }
}
