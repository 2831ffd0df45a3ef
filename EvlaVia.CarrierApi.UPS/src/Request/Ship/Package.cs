/*
 * One package in a shipment request, gathering packaging, measurement, reference, service and
 * hazardous-material data; every member starts null, and numeric values such as piece count and
 * unit price are kept as strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Package
    {
        public string Description { get; set; }
        public string PalletDescription { get; set; }
        public string NumOfPieces { get; set; }
        public string UnitPrice { get; set; }
        public Packaging Packaging { get; set; }
        public Dimensions Dimensions { get; set; }
        public DimWeight DimWeight { get; set; }
        public PackageWeight PackageWeight { get; set; }
        /// <summary>
        /// This and the other indicator members are strings, not bools.
        /// </summary>
        public string LargePackageIndicator { get; set; }
        public string OversizeIndicator { get; set; }
        public string MinimumBillableWeightIndicator { get; set; }
        /// <summary>
        /// Array of references; allocate it at its final length, since an array cannot grow after
        /// creation.
        /// </summary>
        public ReferenceNumber[] ReferenceNumber { get; set; }
        public string AdditionalHandlingIndicator { get; set; }
        public SimpleRate SimpleRate { get; set; }
        public UPSPremier UPSPremier { get; set; }
        public PackageServiceOptions PackageServiceOptions { get; set; }
        public Commodity Commodity { get; set; }
        public HazMatPackageInformation HazMatPackageInformation { get; set; }
    }
}
