/*
 * Outcome fields that SetResponse and SetException fill in. Each is JsonIgnore, so none is read
 * from or written to the JSON bodies; StatusCode stays null when no HTTP reply arrived.
 */
using System.Net;

namespace EvlaVia.CarrierApi.Endicia.V1.Response.Ship
{
    public class ApiResponse
    {
        [Newtonsoft.Json.JsonIgnore]
        public bool IsSuccess { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string Message { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string Exception { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public HttpStatusCode? StatusCode { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string RawResponse { get; set; }
    }
}
