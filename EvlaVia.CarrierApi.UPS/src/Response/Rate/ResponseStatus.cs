/*
 * Status code and description reporting the outcome of the rate request.
 */
using Newtonsoft.Json;
using EvlaVia.Common.JsonConverters;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class ResponseStatus
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
