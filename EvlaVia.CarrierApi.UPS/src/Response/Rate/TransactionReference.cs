/*
 * Echoes the customer context string from the rate request.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class TransactionReference
    {
        public string CustomerContext { get; set; }
    }
}
