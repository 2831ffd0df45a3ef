/*
 * Carries the outcome of one shipment tracking lookup: a success flag, status codes and
 * description, location, activity, several dates and any message or exception text. Most dates are
 * plain strings, so carrier values pass through unparsed; only QueryDate is a DateTime.
 */
using System;

namespace EvlaVia.Common.Models.Tracking
{
    public class ShipmentTrackingResponseModel
    {
        public string Carrier { get; set; }
        public bool IsSuccess { get; set; }
        public string StatusCode { get; set; }
        public string CarrierStatusCode { get; set; }
        public string StatusDescription { get; set; }
        public string TrackingNumber { get; set; }
        public string ActivityLocation { get; set; }
        public string CarrierActivity { get; set; }
        public string ScheduledDeliveryDate { get; set; }
        public DateTime QueryDate { get; set; }
        public string ExpectedDeliveryDate { get; set; }
        public string OrigExpectedDeliveryDate { get; set; }
        public string UpdExpectedDeliveryDate { get; set; }
        public string ExpectedTransTime { get; set; }
        public string PickupDate { get; set; }
        public string DeliveryDate { get; set; }
        public bool IsExpired { get; set; } = false;
        public string Message { get; set; }
        /// <summary>
        /// A string rather than an exception object, so only the error text travels with the
        /// result.
        /// </summary>
        public string Exception { get; set; }
    }
}
