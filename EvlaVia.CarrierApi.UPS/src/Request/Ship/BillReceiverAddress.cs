/*
 * Carries only the postal code that goes with a receiver billing account.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class BillReceiverAddress
    {
        public string PostalCode { get; set; }
    }
}
