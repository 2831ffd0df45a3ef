/*
 * Unit code and description used by PackageWeight in rate requests.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class UnitOfMeasurement
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
