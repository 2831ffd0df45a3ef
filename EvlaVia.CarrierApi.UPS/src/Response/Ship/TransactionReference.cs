/*
 * Echoes the customer context string sent with the request.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Ship
{
    public class TransactionReference
    {
        public string CustomerContext { get; set; }
    }
}
