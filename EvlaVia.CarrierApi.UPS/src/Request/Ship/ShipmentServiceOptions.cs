/*
 * Shipment-level options: COD, delivery confirmation and international forms are objects, while
 * the carbon neutral, direct delivery only and Saturday delivery indicators are strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ShipmentServiceOptions
    {
        public string UPScarbonneutralIndicator { get; set; }
        public COD COD { get; set; }
        public DeliveryConfirmation DeliveryConfirmation { get; set; }
        public string DirectDeliveryOnlyIndicator { get; set; }
        public string SaturdayDeliveryIndicator { get; set; }
        public InternationalForms InternationalForms { get; set; }
    }
}
