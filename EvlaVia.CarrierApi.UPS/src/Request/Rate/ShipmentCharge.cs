/*
 * Rate charge entry: a Type string plus third-party billing details.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class ShipmentCharge
    {
        public string Type { get; set; }
        public BillThirdParty BillThirdParty { get; set; }
    }
}
