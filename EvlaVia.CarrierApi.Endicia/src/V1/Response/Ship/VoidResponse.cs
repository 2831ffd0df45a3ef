/*
 * Void result that carries the label ID, which VoidShipment sets locally because JsonIgnore keeps
 * JSON from filling it.
 */
using EvlaVia.CarrierApi.Common.Enums;

namespace EvlaVia.CarrierApi.Endicia.V1.Response.Ship
{
    public class VoidResponse : ApiResponse
    {
        [Newtonsoft.Json.JsonIgnore]
        public string label_id { get; set; }
    }
}
