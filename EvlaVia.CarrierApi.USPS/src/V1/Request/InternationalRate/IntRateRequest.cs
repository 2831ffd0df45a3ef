/*
 * Carries the input for an international price query; Newtonsoft serializes it to JSON and leaves
 * out any string or list that is left null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Request.InternationalRate
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class IntRateRequest
    {
        public string originZIPCode { get; set; }
        public string foreignPostalCode { get; set; }
        public string destinationCountryCode { get; set; }
        public double weight { get; set; }
        public string mailingDate { get; set; }
        /// <summary>
        /// The doubles and the int item value can't be null, so they are always written; unset
        /// dimensions go out as 0 and an unset item value as 0.
        /// </summary>
        public double length { get; set; } = 0.0;
        public double width { get; set; } = 0.0;
        public double height { get; set; } = 0.0;
        public string priceType { get; set; }
        public string mailClass { get; set; }
        public string accountType { get; set; }
        public string accountNumber { get; set; }
        public int itemValue { get; set; }
        public List<int> extraServices { get; set; }
    }
}
