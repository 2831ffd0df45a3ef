/*
 * Payment details for a shipper-paid shipment: an account number, a credit card, or an alternate
 * payment method string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class BillShipper
    {
        public string AccountNumber { get; set; }
        public CreditCard CreditCard { get; set; }
        public string AlternatePaymentMethod { get; set; }
    }
}
