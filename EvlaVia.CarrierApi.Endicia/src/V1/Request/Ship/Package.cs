/*
 * Package size and weight; null members are omitted when serialized.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Package
    {
        public string packaging_type { get; set; }
        /// <summary>
        /// Not nullable, so weight is always sent, as 0 when unset, unlike the three dimensions.
        /// </summary>
        public double weight { get; set; }
        public string weight_unit { get; set; }
        public double? length { get; set; }
        public double? width { get; set; }
        public double? height { get; set; }
        public string dimension_unit { get; set; }

    }
}
