/*
 * Graphic image data as a string, together with its format.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class Image
    {
        public ImageFormat ImageFormat { get; set; }
        public string GraphicImage { get; set; }
    }
}
