/*
 * Accessorial code and description, typed object so Json.NET accepts any token shape here.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class Accessorial
    {
        public object Code { get; set; }
        public object Description { get; set; }
    }
}
