using System;

namespace EvlaVia.Configuration.Models
{
    /// <summary>
    /// A carrier's tracking answer, as it is stamped on a logged shipment
    /// </summary>
    public class CarrierTrackingModel
    {
        public string CarrierStatus { get; set; }
        public string CarrierActivity { get; set; }
        public string CurrentLocation { get; set; }
        public string ScheduledDeliveryDate { get; set; }
        public DateTime? QueryDate { get; set; }
        public string ExpectedDeliveryDate { get; set; }
        public string ExpectedTransTime { get; set; }
    }
}
