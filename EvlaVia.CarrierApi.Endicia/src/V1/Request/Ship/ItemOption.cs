/*
 * One attribute and value pair for an ordered item; null members are omitted.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ItemOption
    {
        public string attribute { get; set; }
        public string value { get; set; }
    }
}
