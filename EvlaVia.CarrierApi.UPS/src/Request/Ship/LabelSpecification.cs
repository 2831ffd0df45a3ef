/*
 * Label settings; LabelStockSize is taken from the Response.Ship namespace rather than defined in
 * Request.Ship.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class LabelSpecification
    {
        public LabelImageFormat LabelImageFormat { get; set; }
        public string HTTPUserAgent { get; set; }
        public Response.Ship.LabelStockSize LabelStockSize { get; set; }
    }
}
