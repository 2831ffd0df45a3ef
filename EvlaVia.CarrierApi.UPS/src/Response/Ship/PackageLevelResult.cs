/*
 * Per-package outcome in a void reply: tracking numbers as a DynamicArrayConverter-bound string
 * list, plus a status.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class PackageLevelResult
    {
        [JsonConverter(typeof(DynamicArrayConverter<string>))]
        public List<string> TrackingNumber { get; set; }
        public Status Status { get; set; }
    }
}
