/*
 * Code and value pair naming one element that an alert detail points at.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class ElementIdentifier
    {
        public string Code { get; set; }
        public string Value { get; set; }
    }
}
