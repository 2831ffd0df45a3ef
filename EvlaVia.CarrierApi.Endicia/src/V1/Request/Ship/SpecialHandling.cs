using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class SpecialHandling
    {
        /// <summary>
        /// Required if fragile is set to true. The only valid value is 'LiquidOrPerishable'.
        /// </summary>
        public string special_contents_type { get; set; }
        public bool? fragile { get; set; }
    }
}
