/*
 * Bills a shipment to a third-party account, paired with that party's postal and country codes.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class BillThirdParty
    {
        public string AccountNumber { get; set; }
        public ThirdPartyAddress Address { get; set; }
    }
}
