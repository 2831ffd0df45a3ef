/*
 * Carries the input for a domestic price query; Newtonsoft serializes it and leaves out null
 * strings and a null extraServices list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Request.Rate
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RateRequest
    {
        public string originZIPCode { get; set; }
        public string destinationZIPCode { get; set; }
        /// <summary>
        /// Weight and dimensions are non-nullable doubles, so they are always sent; any left unset
        /// goes out as 0.
        /// </summary>
        public double weight { get; set; } = 0.0;
        public double length { get; set; } = 0.0;
        public double width { get; set; } = 0.0;
        public double height { get; set; } = 0.0;
        public string mailClass { get; set; }
        public string priceType { get; set; }
        public string mailingDate { get; set; }
        public string accountType { get; set; }
        public string accountNumber { get; set; }
        public List<int> extraServices { get; set; }
    }
}
