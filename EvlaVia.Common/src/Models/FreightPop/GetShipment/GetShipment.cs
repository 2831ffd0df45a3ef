/*
 * Shapes a shipment lookup response. Data describes one shipment: its carrier, rate, ship date,
 * addresses, items, products, pickup, documents, tracking and status. GetShipmentResponse does not
 * use Data, though; it declares its payload as a list of object, so each entry comes back untyped.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FreightPop.GetShipment
{
    /// <summary>
    /// Has no constructor, so its lists stay null until assigned, unlike the get-carriers models.
    /// </summary>
    public class Data
    {
        public string ShipmentId { get; set; }
        public string QuoteId { get; set; }
        public Carrier Carrier { get; set; }
        public Rate Rate { get; set; }
        public int PaymentTerm { get; set; }
        public ThirdPartyAccountInfo ThirdPartyAccountInfo { get; set; }
        public DateTime ShipDate { get; set; }
        public ShipperAddress ShipperAddress { get; set; }
        public ReturnAddress ReturnAddress { get; set; }
        public ConsigneeAddress ConsigneeAddress { get; set; }
        public string ITN { get; set; }
        public string Reference1 { get; set; }
        public string Reference2 { get; set; }
        public List<Item> Items { get; set; }
        public List<ProductDetail> ProductDetails { get; set; }
        public AdditionalDetails AdditionalDetails { get; set; }
        public string PickupNumber { get; set; }
        public PickupDetails PickupDetails { get; set; }
        public List<Document> Documents { get; set; }
        public List<string> TrackingNumbers { get; set; }
        public List<string> TrackingURLs { get; set; }
        public string Status { get; set; }
    }

    public class Rate
    {
        public string Id { get; set; }
        public string Currency { get; set; }
        public double DiscountedCost { get; set; }
        public double ListCost { get; set; }
        public string Service { get; set; }
        public string TransitDays { get; set; }
    }

    public class GetShipmentResponse
    {
        /// <summary>
        /// Declared as object rather than Data, so callers must convert each entry to the shipment
        /// shape themselves.
        /// </summary>
        public List<object> Data { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
    }
}
