/*
 * Typed form of a shipment read reply. Root holds the Items list plus the paging and outcome
 * fields, and each nested Item is one shipment row whose values, except two, arrive as text,
 * including dates, weights and amounts.
 */
using System.Collections.Generic;

namespace EvlaVia.Syteline.Library.API.Models
{
    public class ShipmentModel
    {
        public class Item
        {
            public string ShipmentId { get; set; }
            public string CustNum { get; set; }
            public string CustSeq { get; set; }
            public string Whse { get; set; }
            public string ShipDate { get; set; }
            public string QtyPackages { get; set; }
            public string Weight { get; set; }
            public string WeightUM { get; set; }
            public string ShipCode { get; set; }
            public string CarrierCode { get; set; }
            public string ProNumber { get; set; }
            public string TrackingNumber { get; set; }
            public string TrackingURL { get; set; }
            public string BOLPrinted { get; set; }
            public string CODAmount { get; set; }
            /// <summary>
            /// SpecialInst1 and SpecialInst2 are typed object rather than string, so they accept
            /// whatever JSON value arrives, including null, and callers must convert them before
            /// using them as text.
            /// </summary>
            public object SpecialInst1 { get; set; }
            public object SpecialInst2 { get; set; }
            public string Status { get; set; }
            public string ShipLoc { get; set; }
            public string PPDFreightCharges { get; set; }
            public string COLFreightCharges { get; set; }
            public string _ItemId { get; set; }
        }

        public class Root
        {
            public List<Item> Items { get; set; }
            public string Bookmark { get; set; }
            public bool MoreRowsExist { get; set; }
            public bool Success { get; set; }
            /// <summary>
            /// Message is typed object here, unlike the string Message on DcResponseModel, so any
            /// JSON shape deserializes into it.
            /// </summary>
            public object Message { get; set; }
        }
    }
}
