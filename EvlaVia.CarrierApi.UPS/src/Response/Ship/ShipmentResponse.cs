/*
 * Body of a ship reply: the status block and the shipment results.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class ShipmentResponse
    {
        public Response Response { get; set; }
        public ShipmentResults ShipmentResults { get; set; }
    }
}
