/*
 * Email details for a label; Json.NET leaves out any property that is still null.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class EmailLabel
    {
        public string email { get; set; }
        public string email_notes { get; set; }
        public string bcc_email { get; set; }
    }
}
