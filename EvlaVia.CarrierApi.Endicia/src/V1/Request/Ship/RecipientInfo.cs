using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RecipientInfo
    {
        /// <summary>
        /// The recipient's tax id. Will be ignored if the service selected does not require this data point.
        /// </summary>
        public string tax_id { get; set; }
    }
}
