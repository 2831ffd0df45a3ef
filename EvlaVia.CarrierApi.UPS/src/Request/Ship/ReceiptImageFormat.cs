/*
 * Code and description pair for the receipt image format.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ReceiptImageFormat
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
