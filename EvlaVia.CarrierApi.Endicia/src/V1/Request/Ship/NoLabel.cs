/*
 * Two optional flags; a flag left null is not serialized at all.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class NoLabel
    {
        public bool? is_drop_off { get; set; }
        public bool? is_prepackaged { get; set; }

    }
}
