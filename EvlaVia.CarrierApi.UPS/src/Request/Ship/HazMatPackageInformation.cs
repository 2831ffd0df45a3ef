namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class HazMatPackageInformation
    {
        public string AllPackedInOneIndicator { get; set; }
        public string OverPackedIndicator { get; set; }
        public string QValue { get; set; }
        public string OuterPackagingType { get; set; }
    }
}
