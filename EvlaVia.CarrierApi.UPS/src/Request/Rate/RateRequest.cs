/*
 * Rate request body pairing the Request settings with the Shipment to rate.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class RateRequest
    {
        public Request Request { get; set; }
        public Shipment Shipment { get; set; }
    }
}
