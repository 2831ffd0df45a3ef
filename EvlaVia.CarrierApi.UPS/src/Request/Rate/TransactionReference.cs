/*
 * Customer context and transaction identifier strings attached to a rate request.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class TransactionReference
    {
        public string CustomerContext { get; set; }
        public string TransactionIdentifier { get; set; }
    }
}
