/*
 * Shapes of invoice results. CreateInvoiceResponse wraps one Data record with status text, and
 * GetInvoiceResponse wraps a list of them with a count, message and status. Data describes a whole
 * invoice including its ItemLine entries. ItemLine is separate from InvoiceItemLine: it uses int
 * ids and carries no quantity or price fields. Many fields are object or List<object>, so their
 * contents are not checked.
 */
using System.Collections.Generic;
using EvlaVia.Common;
using Newtonsoft.Json;

namespace EvlaVia.Common.Models.Apptivo.Invoice
{
    public class CreateInvoiceResponse
    {
        /// <summary>
        /// A single record, unlike the list in GetInvoiceResponse; status and status_reason are
        /// plain text set alongside it.
        /// </summary>
        public Data data { get; set; }
        public string status { get; set; }
        public string status_reason { get; set; }
        public int countOfRecords { get; set; }
    }

    public class Data
    {
        public int id { get; set; }
        public int transactionTypeId { get; set; }
        public string invoiceNumber { get; set; }
        public string invoiceDate { get; set; }
        public string dueDate { get; set; }
        public int daysPastDue { get; set; }
        public int customerId { get; set; }
        public string customerName { get; set; }
        public string notes { get; set; }
        public string paymentTermName { get; set; }
        public string status { get; set; }
        public string currencyCode { get; set; }
        /// <summary>
        /// Fields typed as object, such as toObjectId, objectStatus, actualTotal, employeeId and
        /// firmId, accept any value type, and a reader must check the type before use.
        /// </summary>
        public object toObjectId { get; set; }
        /// <summary>
        /// total is decimal, while balance, paidAmount and the customer totals are double, so
        /// arithmetic that mixes them needs an explicit cast.
        /// </summary>
        public decimal total { get; set; }
        public string uniqueCode { get; set; }
        public bool isArchived { get; set; }
        /// <summary>
        /// isArchived is bool but isSubmit is a string, so the two flags are read differently.
        /// </summary>
        public string isSubmit { get; set; }
        public string eInvoiceStatus { get; set; }
        public string uniqueId { get; set; }
        public List<object> invoicePhoneNumbers { get; set; }
        public double balance { get; set; }
        public double paidAmount { get; set; }
        public double customerTotal { get; set; }
        public double customerBalance { get; set; }
        public List<object> taxDetails { get; set; }
        public List<object> workOrderIds { get; set; }
        public List<ItemLine> itemLines { get; set; }
        public List<object> workorders { get; set; }
        public List<object> paymentScheduleLines { get; set; }
        public List<object> retainerItemsLines { get; set; }
        public List<object> billingLines { get; set; }
        public List<object> propRentOnetimeLines { get; set; }
        public object objectStatus { get; set; }
        public string creditLimit { get; set; }
        public object actualTotal { get; set; }
        public double actualPaidAmount { get; set; }
        public double actualBalance { get; set; }
        public object av { get; set; }
        public object employeeId { get; set; }
        public object firmId { get; set; }
        public List<object> customAttributes { get; set; }
        public List<object> labels { get; set; }
        public List<object> phoneNumbers { get; set; }
        public int createdBy { get; set; }
        public int lastUpdatedBy { get; set; }
        public string createdByName { get; set; }
        public string creationDate { get; set; }
        public string lastUpdateDate { get; set; }
        public string lastUpdatedByName { get; set; }
        public int version { get; set; }
        public string sortNumber { get; set; }
        /// <summary>
        /// An int, while toObjectId above is object.
        /// </summary>
        public int fromObjectId { get; set; }
    }

    public class ItemLine
    {
        public int id { get; set; }
        public int invoiceId { get; set; }
        public int lineNumber { get; set; }
        public string itemName { get; set; }
        public string lineType { get; set; }
        public string currencyCode { get; set; }
        public int objectId { get; set; }
        public string itemDimension { get; set; }
        /// <summary>
        /// An int here but object in Data.
        /// </summary>
        public int objectStatus { get; set; }
        public int firmId { get; set; }
        public List<object> customAttributes { get; set; }
        public int createdBy { get; set; }
        public int lastUpdatedBy { get; set; }
        public string creationDate { get; set; }
        public string lastUpdateDate { get; set; }
        public int version { get; set; }
    }

    public class GetInvoiceResponse
    {
        public List<Data> data { get; set; }
        /// <summary>
        /// Independent of data.Count; message and status come alongside the list.
        /// </summary>
        public int countOfRecords { get; set; }
        public string message { get; set; }
        public string status { get; set; }
    }
}
