using System;
using System.Collections.Generic;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// Sales order of the api/sales/orders/{order no} resource
    /// </summary>
    public class OrderHeader
    {
        public string OrderNo { get; set; }
        public string CompanyId { get; set; }
        public int CustomerId { get; set; }
        public string ContactId { get; set; }
        public string PoNo { get; set; }
        public string JobName { get; set; }
        public string QuoteType { get; set; }
        public string Terms { get; set; }
        public DateTime? OrderDate { get; set; }
        public string CurrencyID { get; set; }
        public string ShipToName { get; set; }
        public string ShipToAddress1 { get; set; }
        public string ShipToAddress2 { get; set; }
        public string ShipToCity { get; set; }
        public string OeHdrShip2State { get; set; }
        public string ShipToCountry { get; set; }
        public string ZipCode { get; set; }
        public LineItems Lines { get; set; } = new LineItems();
        public Salesreps Salesreps { get; set; } = new Salesreps();
        public Notes Notes { get; set; }
    }

    public class Notes
    {
        public List<OrderNote> list { get; set; } = new List<OrderNote>();
    }

    public class OrderNote
    {
        public string OrderNo { get; set; }
        public string NotepadClassId { get; set; }
        public string Topic { get; set; }
        public string Note { get; set; }
        public string ActivationDate { get; set; }
        public string ExpirationDate { get; set; }
        public string EntryDate { get; set; }
        public bool Mandatory { get; set; }
    }

    public class LineItems
    {
        public List<LineItem> list { get; set; } = new List<LineItem>();
    }

    public class LineItem
    {
        public decimal LineNo { get; set; }
        public string ItemId { get; set; }
        public decimal? UnitPrice { get; set; }
        public decimal? UnitQuantity { get; set; }
        public decimal? ExtendedPrice { get; set; }
        public string TaxItem { get; set; }
    }

    public class Salesreps
    {
        public List<Salesrep> list { get; set; } = new List<Salesrep>();
    }

    public class Salesrep
    {
        public string SalesrepId { get; set; }
    }

    /// <summary>
    /// Customer of the api/entity/customers/{company}_{customer id} resource
    /// </summary>
    public class CustomerEntity
    {
        public string CompanyId { get; set; }
        public int CustomerId { get; set; }
        public string CustomerName { get; set; }
        public object UserDefinedFields { get; set; }
    }

    /// <summary>
    /// Item of the api/inventory/parts/{item id} resource
    /// </summary>
    public class InvMasterEntity
    {
        public string ItemId { get; set; }
        public string ItemDesc { get; set; }
        public object UserDefinedFields { get; set; }
    }
}
