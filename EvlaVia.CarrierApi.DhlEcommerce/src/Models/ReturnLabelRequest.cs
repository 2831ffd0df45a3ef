namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class ReturnLabelRequest
    {
        public string pickup { get; set; }
        public string orderedProductId { get; set; }
        public string merchantId { get; set; }
        public ShipperAddress shipperAddress { get; set; }
        public ReturnAddress returnAddress { get; set; }
        public ReturnPackageDetail packageDetail { get; set; }

    }

    public class ReturnPackageDetail
    {
        public string orderNumber { get; set; }
        public string authorizationNumber { get; set; }
        public string returnReason { get; set; }
        public Weight weight { get; set; }
    }
}
