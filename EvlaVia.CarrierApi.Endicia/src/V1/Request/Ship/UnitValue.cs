using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class UnitValue
    {
        /// <summary>
        /// A valid floating point number that represents the money amount, such as 1.00
        /// </summary>
        public decimal amount { get; set; }
        public string currency { get; set; }
    }
}
