/*
 * Package weight for rating, kept as a string together with its unit object.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class PackageWeight
    {
        public UnitOfMeasurement UnitOfMeasurement { get; set; }
        public string Weight { get; set; }
    }
}
