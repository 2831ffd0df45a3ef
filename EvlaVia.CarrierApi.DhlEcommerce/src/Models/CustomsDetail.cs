namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class CustomsDetail
    {
        public string itemDescription { get; set; }
        public string countryOfOrigin { get; set; }
        public string hsCode { get; set; }
        public int packagedQuantity { get; set; }
        public string skuNumber { get; set; }
        public int itemValue { get; set; }
        public string currency { get; set; }
    }
}
