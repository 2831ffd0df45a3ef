/*
 * Echoes back the customer context string sent with the address request.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Address
{
    public class TransactionReference
    {
        public string CustomerContext { get; set; }
    }
}
