/*
 * Label stock height and width, both held as strings.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class LabelStockSize
    {
        public string Height { get; set; }
        public string Width { get; set; }
    }
}
