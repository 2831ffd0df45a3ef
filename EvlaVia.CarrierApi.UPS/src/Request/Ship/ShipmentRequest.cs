/*
 * Shipment request body: options, shipment, label settings and receipt settings, each a separate
 * nested object that starts null.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ShipmentRequest
    {
        public Request Request { get; set; }
        public Shipment Shipment { get; set; }
        public LabelSpecification LabelSpecification { get; set; }
        public ReceiptSpecification ReceiptSpecification { get; set; }
    }
}
