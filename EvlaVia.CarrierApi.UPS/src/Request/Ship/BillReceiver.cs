/*
 * Bills a shipment to a receiver account, identified by account number and receiver postal code.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class BillReceiver
    {
        public string AccountNumber { get; set; }
        public BillReceiverAddress Address { get; set; }
    }
}
