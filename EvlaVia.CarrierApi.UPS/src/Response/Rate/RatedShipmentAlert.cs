/*
 * Code and description pair for a rated shipment alert.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class RatedShipmentAlert
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
