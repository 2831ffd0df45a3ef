/*
 * Holds a request to register notifications for one mail piece, naming the event types to report
 * and a list of email entries.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Request.Track
{
    public class Notification
    {
        public string email { get; set; }
    }

    public class RegisterTracking
    {
        public string uniqueMailPieceId { get; set; }
        /// <summary>
        /// An unset intake date holds DateTime.MinValue rather than being absent, since DateTime
        /// can't be null.
        /// </summary>
        public DateTime mailPieceIntakeDate { get; set; }
        public List<string> notifyEventTypes { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public List<Notification> notifications { get; set; }
    }
}
