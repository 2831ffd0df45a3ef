/*
 * Code and description pair naming a package's packaging type for rating.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class PackagingType
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
