/*
 * Rate-request payment wrapper holding a single ShipmentCharge, null until set.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class PaymentDetails
    {
        public ShipmentCharge ShipmentCharge { get; set; }
    }
}
