/*
 * Rate request options: a request option string and a TransactionReference.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class Request
    {
        public string RequestOption { get; set; }
        public TransactionReference TransactionReference { get; set; }
    }
}
