/*
 * One package in a rate request; packaging, dimensions and weight are nested objects, while both
 * indicators are plain strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class Package
    {
        public PackagingType PackagingType { get; set; }
        public Dimensions Dimensions { get; set; }
        public PackageWeight PackageWeight { get; set; }
        public string OversizeIndicator { get; set; }
        public string MinimumBillableWeightIndicator { get; set; }
    }
}
