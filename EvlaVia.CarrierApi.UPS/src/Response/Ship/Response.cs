/*
 * Status block shared by ship and void replies; the Alert list binds through
 * DynamicArrayConverter.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class Response
    {
        public ResponseStatus ResponseStatus { get; set; }
        [JsonConverter(typeof(DynamicArrayConverter<Alert>))]
        public List<Alert> Alert { get; set; }
        public TransactionReference TransactionReference { get; set; }
    }
}
