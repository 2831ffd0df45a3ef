/*
 * Status block of a rate reply; the Alert and AlertDetail lists both bind through
 * DynamicArrayConverter.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class Response
    {
        public ResponseStatus ResponseStatus { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<Alert>))]
        public List<Alert> Alert { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<AlertDetail>))]
        public List<AlertDetail> AlertDetail { get; set; }
        /// <summary>
        /// Echoes the customer context that was sent with the rate request.
        /// </summary>
        public TransactionReference TransactionReference { get; set; }
    }
}
