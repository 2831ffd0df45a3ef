using System;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class InternationLabelRequest
    {
        public string pickup { get; set; }
        public string distributionCenter { get; set; }
        public string orderedProductId { get; set; }
        public ConsigneeAddress consigneeAddress { get; set; }
        public ReturnAddress returnAddress { get; set; }
        public PickupAddress pickupAddress { get; set; }
        public ShipperAddress shipperAddress { get; set; }
        public PackageDetail packageDetail { get; set; }
        public List<CustomsDetail> customsDetails { get; set; }
    }

    public class LabelResponse
    {
        public DateTime timestamp { get; set; }
        public string pickup { get; set; }
        public string distributionCenter { get; set; }
        public string orderedProductId { get; set; }
        public List<Label> labels { get; set; }
        public string type { get; set; }
        public string title { get; set; }
        public List<InvalidParam> invalidParams { get; set; }
    }

    public class Label
    {
        public DateTime createdOn { get; set; }
        public string packageId { get; set; }
        public string dhlPackageId { get; set; }
        public string trackingId { get; set; }
        public string labelData { get; set; }
        public string encodeType { get; set; }
        public string format { get; set; }
        public string link { get; set; }
        public LabelDetail labelDetail { get; set; }
    }

    public class LabelDetail
    {
        public string serviceLevel { get; set; }
        public string outboundSortCode { get; set; }
        public string sortingSetupVersion { get; set; }
        public string inboundSortCode { get; set; }
        public string serviceEndorsement { get; set; }
        public string intendedReceivingFacility { get; set; }
        public string mailBanner { get; set; }
        public bool customsDetailsProvided { get; set; }
    }

    public class InvalidParam
    {
        public string name { get; set; }
        public string path { get; set; }
        public string reason { get; set; }
    }
}
