/*
 * Holders for searching and building invoices. SearchParam pairs a parameter's names with a value
 * of any type. InvoiceData and its InvoiceItemLine array describe one invoice, with the customer
 * Address class used for the billing address.
 */
using EvlaVia.Common.Models.Apptivo.Customer;
using System;

namespace EvlaVia.Common.Models.Apptivo.Invoice
{
    public class SearchParam
    {
        public string ParamId { get; set; }
        public string ParamName { get; set; }
        public string ParamObjectName { get; set; }
        /// <summary>
        /// Typed as Object, so any value can be set and its type is not checked here.
        /// </summary>
        public Object ParamValue { get; set; }
    }

    public class InvoiceData
    {
        public string InvoiceNumber { get; set; }
        public string CustomerId { get; set; }
        public string CustomerName { get; set; }
        public Address BillingAddress { get; set; }
        public string BillingAddressId { get; set; }
        public string InvoiceDate { get; set; }
        public string DueDate { get; set; }
        public string PaymentTermName { get; set; }
        public string CurrencyCode { get; set; }
        public string Notes { get; set; }
        public InvoiceItemLine[] ItemLines { get; set; }
        /// <summary>
        /// Totals, quantities and prices are strings, so these classes do no numeric checking or
        /// rounding.
        /// </summary>
        public String Total { get; set; }
        public String Subtotal { get; set; }
        public string PurchaseOrderNumber { get; set; }
    }

    public class InvoiceItemLine
    {
        public string ItemId { get; set; }
        public string ItemCode { get; set; }
        public string Quantity { get; set; }
        public string ItemName { get; set; }
        public string UnitPrice { get; set; }
        public string Amount { get; set; }

    }
}
