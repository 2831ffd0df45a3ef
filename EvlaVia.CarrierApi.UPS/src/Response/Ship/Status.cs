/*
 * Status code and description for a package or summary result.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class Status
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
