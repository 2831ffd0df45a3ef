namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class ShippingLabel
    {
        public ImageFormat ImageFormat { get; set; }
        public string GraphicImage { get; set; }
        public string GraphicImagePart { get; set; }
        public string InternationalSignatureGraphicImage { get; set; }
        public string HTMLImage { get; set; }
        public string PDF417 { get; set; }
    }
}
