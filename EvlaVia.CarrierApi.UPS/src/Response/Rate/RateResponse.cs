/*
 * Body of a rate reply: a status block and the rated shipment list, which binds through
 * DynamicArrayConverter.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class RateResponse
    {
        public Response Response { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<RatedShipment>))]
        public List<RatedShipment> RatedShipment { get; set; }
    }
}
