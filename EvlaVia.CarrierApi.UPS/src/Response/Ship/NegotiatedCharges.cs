/*
 * Negotiated itemized charges for one package, bound through DynamicArrayConverter, unlike the
 * Rate version's untyped Object.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class NegotiatedCharges
    {
        [JsonConverter(typeof(DynamicArrayConverter<ItemizedCharge>))]
        public List<ItemizedCharge> ItemizedCharges { get; set; }
    }
}
