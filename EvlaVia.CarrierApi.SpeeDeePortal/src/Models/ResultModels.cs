/*
 * Outcome objects returned from the carrier calls: a shared base holds errors, warnings and a
 * success flag, and each subclass adds the payload of one call, such as charges and total, the
 * created order id, items, order detail or labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.CarrierApi.Common.Models;

namespace EvlaVia.CarrierApi.SpeeDeePortal.Models
{
    public class SpeeDeePortalResult
    {
        /// <summary>
        /// Lists start empty so entries can be added without a null check.
        /// </summary>
        public List<ErrorModel> Errors { get; set; } = new List<ErrorModel>();
        public List<string> Warnings { get; set; } = new List<string>();

        /// <summary>
        /// A plain flag set on its own; nothing here derives it from Errors.
        /// </summary>
        public bool IsSuccess { get; set; }

        public string ErrorText
        {
            // Joins each error's Description with Environment.NewLine; no errors gives an empty
            // string.
            get { return string.Join(Environment.NewLine, Errors.Select(e => e.Description)); }
        }
    }

    public class SpeeDeePortalQuoteResult : SpeeDeePortalResult
    {
        public double Total { get; set; }
        public List<SpeeDeePortalCharge> Charges { get; set; } = new List<SpeeDeePortalCharge>();
    }

    // Outcome of creating an order: created, refused, or unknown when it
    // cannot be told whether the request was received.
    public enum SpeeDeePortalCreateOutcome
    {
        Created,
        Refused,
        Unknown
    }

    public class SpeeDeePortalCreateResult : SpeeDeePortalResult
    {
        /// <summary>
        /// Starts as Unknown, so a result whose outcome is never set is not read as Created.
        /// </summary>
        public SpeeDeePortalCreateOutcome Outcome { get; set; } = SpeeDeePortalCreateOutcome.Unknown;

        public DateTime? SentAt { get; set; }

        // The underlying fault, if any.
        public System.Exception Exception { get; set; }

        public string OrderId { get; set; }
    }

    public class SpeeDeePortalItemsResult : SpeeDeePortalResult
    {
        public List<SpeeDeePortalOrderItem> Items { get; set; } = new List<SpeeDeePortalOrderItem>();
    }

    public class SpeeDeePortalOrderResult : SpeeDeePortalResult
    {
        public SpeeDeePortalOrderResponse Order { get; set; }
        public double Total { get; set; }
        public List<SpeeDeePortalCharge> Charges { get; set; } = new List<SpeeDeePortalCharge>();
    }

    public class SpeeDeePortalLabelsResult : SpeeDeePortalResult
    {
        public List<SpeeDeePortalLabel> Labels { get; set; } = new List<SpeeDeePortalLabel>();
    }
}
