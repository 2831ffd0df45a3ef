namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class DomesticLabelRequest
    {
        public string pickup { get; set; }
        public string distributionCenter { get; set; }
        public string orderedProductId { get; set; }
        public ConsigneeAddress consigneeAddress { get; set; }
        public ReturnAddress returnAddress { get; set; }
        public PackageDetail packageDetail { get; set; }

    }
    public class PackageDetail
    {
        public string packageId { get; set; }
        public string packageDescription { get; set; }
        public Weight weight { get; set; }
        public string service { get; set; }
        public string serviceEndorsement { get; set; }
        public string billingReference1 { get; set; }
        public string billingReference2 { get; set; }
        public ShippingCost shippingCost { get; set; }
    }

    public class ShippingCost
    {
        public string currency { get; set; }
        public int freight { get; set; }
        public int declaredValue { get; set; }
        public int insuredValue { get; set; }
        public bool dutiesPaid { get; set; }

    }

    public class Weight
    {
        public double value { get; set; }
        public string unitOfMeasure { get; set; }
    }
}
