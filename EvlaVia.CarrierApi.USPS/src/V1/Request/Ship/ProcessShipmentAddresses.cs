using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.USPS.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ImageInfo
    {
        public string imageType { get; set; }
        public string labelType { get; set; }
        public string receiptOption { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class FromAddress
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string firm { get; set; }
        public string streetAddress { get; set; }
        public string secondaryAddress { get; set; }
        public string city { get; set; }
        public string state { get; set; }
        public string ZIPCode { get; set; }
        public string ZIPPlus4 { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
    }

    public class ToAddress : FromAddress
    {
    }

    public class ReturnAddress : FromAddress
    {
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class PackageDescription
    {
        public string mailClass { get; set; }
        public string rateIndicator { get; set; }
        public string processingCategory { get; set; }
        public double weight { get; set; }
        public double length { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public string mailingDate { get; set; }
        public CustomerReference[] customerReference { get; set; }
        public PackageOptions packageOptions { get; set; }
    }
}
