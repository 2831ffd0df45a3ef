/*
 * Top-level wrapper nesting the ShipmentRequest one level down.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ShipmentRequestRoot
    {
        public ShipmentRequest ShipmentRequest { get; set; }
    }
}
