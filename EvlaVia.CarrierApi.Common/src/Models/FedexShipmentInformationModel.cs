/*
 * Adds FedEx shipping options to the shared ship date: pickup, packaging, payment, label output
 * and delivery instructions.
 */
using EvlaVia.CarrierApi.Common.Enums.Fedex;

namespace EvlaVia.CarrierApi.Common.Models
{
    public class FedexShipmentInformationModel : ShipmentInformationModel
    {
        public PickupType PickupType { get; set; }
        public PackagingType PackagingType { get; set; }
        public FreightPaymentType FreightPaymentType { get; set; }
        public string FreightPaymentAccount { get; set; }
        public LabelOutputType LabelOutputType { get; set; }
        /// <summary>
        /// Held as a plain string, unlike the enum-typed options around it.
        /// </summary>
        public string ServiceType { get; set; }
        public LabelStockType LabelStockType { get; set; }
        public LabelRotation LabelRotation { get; set; }
        public string DeliveryInstructions { get; set; }

        
        }
}
