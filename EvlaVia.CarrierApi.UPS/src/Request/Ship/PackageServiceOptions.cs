namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class PackageServiceOptions
    {
        public DeliveryConfirmation DeliveryConfirmation { get; set; }
        public DeclaredValue DeclaredValue { get; set; }
        public COD COD { get; set; }
        public DryIce DryIce { get; set; }
        public Notification Notification { get; set; }
    }
}
