/*
 * Tracking reply for one shipment: success, current status and location, key dates, a delay flag
 * and any exception text.
 */
using System;

namespace EvlaVia.CarrierApi.Common.Models
{
    public class TrackResponseModel
    {
        public string Carrier { get; set; }
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
        public string StatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string ActivityLocation { get; set; }
        /// <summary>
        /// Dates are nullable, so null means the reply gave no such date.
        /// </summary>
        public DateTime? DeliveryDate { get; set; }
        public DateTime? ScheduledDeliveryDate { get; set; }
        public DateTime? ExpectedDeliveryDate { get; set; }
        public DateTime? PickupDate { get; set; }
        public bool IsDelayed { get; set; }
        public string Exception { get; set; }

    }
}
