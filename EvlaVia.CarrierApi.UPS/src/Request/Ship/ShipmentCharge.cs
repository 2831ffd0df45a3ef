/*
 * Charge entry with a Type string and three billing objects for shipper, receiver and third party,
 * plus a consignee-billed indicator string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ShipmentCharge
    {
        public string Type { get; set; }
        public BillShipper BillShipper { get; set; }
        public BillReceiver BillReceiver { get; set; }
        public BillThirdParty BillThirdParty { get; set; }
        public string ConsigneeBilledIndicator { get; set; }
    }
}
