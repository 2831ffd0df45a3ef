/*
 * Shipment request options; unlike the rate Request, it also carries a SubVersion string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class Request
    {
        public string SubVersion { get; set; }
        public string RequestOption { get; set; }
        public TransactionReference TransactionReference { get; set; }
    }
}
