/*
 * Holds one label id, which is left out when null.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ReturnOptions
    {
        public string outbound_label_id { get; set; }
    }
}
