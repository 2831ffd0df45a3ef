using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Product
    {
        public List<string> Description { get; set; }
        public string CommodityCode { get; set; }
        public string OriginCountryCode { get; set; }
        public string NumberOfPackagesPerCommodity { get; set; }
    }
}
