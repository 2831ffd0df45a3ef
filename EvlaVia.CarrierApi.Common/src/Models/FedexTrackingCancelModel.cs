/*
 * Holds what a FedEx cancel request needs: tracking number, email-shipment flag, deletion control
 * and sender country.
 */
namespace EvlaVia.CarrierApi.Common.Models
{
    public class FedexTrackingCancelModel
    {
        public string TrackingNumber { get; set; }
        public bool IsEmailShipment { get; set; }
        public string DeletionControl { get; set; }
        public string SenderCountryCode { get; set; }

        
        }
}
