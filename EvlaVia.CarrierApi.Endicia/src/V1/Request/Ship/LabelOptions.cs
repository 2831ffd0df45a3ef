/*
 * Label output settings; null members are omitted.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class LabelOptions
    {
        public string label_size { get; set; }
        public string label_format { get; set; }
        /// <summary>
        /// Nullable, so an unset logo id is omitted rather than sent as 0.
        /// </summary>
        public int? label_logo_image_id { get; set; }
        public string label_output_type { get; set; }
    }
}
