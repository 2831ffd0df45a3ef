/*
 * Outer wrapper matching the top-level ShipmentResponse key of the ship reply.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class ShipmentResponseRoot
    {
        public ShipmentResponse ShipmentResponse { get; set; }
    }
}
