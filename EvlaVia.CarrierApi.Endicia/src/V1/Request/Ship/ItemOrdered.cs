/*
 * One ordered line item; null members are dropped when serialized.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ItemOrdered
    {
        public string item_name { get; set; }
        /// <summary>
        /// An int, so it is always written, 0 included.
        /// </summary>
        public int quantity { get; set; }
        public string image_url { get; set; }
        public List<ItemOption> item_options { get; set; }
    }
}
