/*
 * Wraps the image of a high value report.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class HighValueReport
    {
        public Image Image { get; set; }
    }
}
