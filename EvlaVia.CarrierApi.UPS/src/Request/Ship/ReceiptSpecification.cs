/*
 * Receipt settings; its property is named ImageFormat, not ReceiptImageFormat.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ReceiptSpecification
    {
        public ReceiptImageFormat ImageFormat { get; set; }
    }
}
