/*
 * Request to pay an invoice, giving a payment method id, a check number and a receipt flag.
 */
namespace EvlaVia.Common.Models.FattMerchant
{
    public class PayInvoiceRequest
    {
        public string payment_method_id { get; set; }
        public string check_number { get; set; }
        public bool email_receipt { get; set; }
    }
}
