/*
 * Rated shipment: parties, payment, rating options, timing, service and packages all hang off this
 * object as nested members that start null.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class Shipment
    {
        public Shipper Shipper { get; set; }
        public ShipTo ShipTo { get; set; }
        public ShipFrom ShipFrom { get; set; }
        public PaymentDetails PaymentDetails { get; set; }
        public ShipmentRatingOptions ShipmentRatingOptions { get; set; }
        public DeliveryTimeInformation DeliveryTimeInformation { get; set; }
        public Service Service { get; set; }
        /// <summary>
        /// Kept as a string; nothing here ties it to Package.Length.
        /// </summary>
        public string NumOfPieces { get; set; }
        public Package[] Package { get; set; }
    }
}
