/*
 * Invoice total as a currency code plus a string monetary value.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class InvoiceLineTotal
    {
        public string CurrencyCode { get; set; }
        public string MonetaryValue { get; set; }
    }
}
