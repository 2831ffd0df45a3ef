/*
 * Code and description pair for the package's packaging.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Packaging
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
