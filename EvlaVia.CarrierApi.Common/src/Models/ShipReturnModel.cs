/*
 * Requests an optional return shipment, pairing Purolator options with the return address.
 */
namespace EvlaVia.CarrierApi.Common.Models
{
    public class ShipReturnModel
    {
        public bool IsReturnShip { get; set; }
        public PurolatorShipmentInformationModel ReturnShipmentInformation { get; set; }
        public ShipFromModel ReturnShipmentAddress { get; set; }
    }
}
