/*
 * Payment type, account number and a short FRSAddress; Type is this namespace's class, not
 * System.Type.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class FRSPaymentInformation
    {
        public Type Type { get; set; }
        public string AccountNumber { get; set; }
        public FRSAddress Address { get; set; }
    }
}
