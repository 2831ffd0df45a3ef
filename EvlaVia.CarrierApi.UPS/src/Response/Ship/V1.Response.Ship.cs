/*
 * Plain data holders for pieces of UPS shipment data, with no behavior of their own. Every value,
 * including money amounts, weights and heights, is kept as a string, so callers parse numbers
 * themselves.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class Alert
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
    public class BaseServiceCharge
    {
        public string CurrencyCode { get; set; }
        /// <summary>
        /// The amount arrives as text and only means something together with CurrencyCode.
        /// </summary>
        public string MonetaryValue { get; set; }
    }
    public class BillingWeight
    {
        public UnitOfMeasurement UnitOfMeasurement { get; set; }
        public string Weight { get; set; }
    }
    public class CODTurnInPage
    {
        public Image Image { get; set; }
    }

    public class Accessorial
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
    public class AdjustedHeight
    {
        public string Value { get; set; }
        public UnitOfMeasurement UnitOfMeasurement { get; set; }
    }
}
