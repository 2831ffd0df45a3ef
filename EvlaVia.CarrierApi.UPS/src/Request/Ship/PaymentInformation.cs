/*
 * Holds one ShipmentCharge and a split duty and VAT indicator string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class PaymentInformation
    {
        public ShipmentCharge ShipmentCharge { get; set; }
        public string SplitDutyVATIndicator { get; set; }
    }
}
