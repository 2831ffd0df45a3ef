/*
 * Carries only CustomerContext, unlike the rate version, which also has TransactionIdentifier.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class TransactionReference
    {
        public string CustomerContext { get; set; }
    }
}
