/*
 * An amount and currency; amount is a decimal, so it is always serialized.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RegisteredMail
    {
        public decimal amount { get; set; }
        public string currency { get; set; }
    }
}
