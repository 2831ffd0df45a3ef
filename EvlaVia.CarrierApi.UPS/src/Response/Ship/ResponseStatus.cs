/*
 * Status code and description for the outcome of a ship or void request.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class ResponseStatus
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
