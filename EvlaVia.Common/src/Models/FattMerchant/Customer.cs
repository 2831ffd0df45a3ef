namespace EvlaVia.Common.Models.FattMerchant
{
    // The customer that invoices and transactions carry; no caller reads its fields.
    public class Customer
    {
    }
}
