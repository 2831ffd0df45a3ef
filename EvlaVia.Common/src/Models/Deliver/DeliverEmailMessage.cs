/*
 * Carries the data for one delivery email as plain settable properties: route, driver, vehicle,
 * stop, order, metrics, rejection and deviation details, numbered email, custom and HTML slots,
 * line items and file attachments. Nothing here validates the values or links them to each other.
 * Whoever builds a message fills what it has and leaves the rest null or zero. The one computed
 * member, DeliveryAddress, rebuilds a single address line from the stop fields each time it is
 * read. EmailMediaFile pairs a file name with raw bytes for the Attachments list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;

namespace EvlaVia.Common.Models.Deliver
{
    /// <summary>
    /// [NotMapped] keeps Entity Framework from mapping this class to a table, so instances live in
    /// memory rather than being stored.
    /// </summary>
    [NotMapped]
    public class DeliverEmailMessage
    {
        // Context
        public int CustomerId { get; set; }
        public string TriggerEvent { get; set; }

        // Route
        public string RouteNumber { get; set; }
        public string RouteName { get; set; }
        public string RouteType { get; set; }

        // Driver
        public string DriverName { get; set; }
        public string DriverPhone { get; set; }
        public string DriverEmail { get; set; }
        public string DriverNotes { get; set; }

        // Truck / Trailer
        public string TruckName { get; set; }
        public string TruckLicensePlate { get; set; }
        public string TrailerName { get; set; }
        public string TrailerLicensePlate { get; set; }

        // Timing
        public DateTime? PlannedDepartureDate { get; set; }
        public DateTime? ActualDepartureDate { get; set; }
        public DateTime? RouteCompletionDate { get; set; }

        // Stop Metadata
        public int? StopNumber { get; set; }
        public string StopAddress1 { get; set; }
        public string StopAddress2 { get; set; }
        public string StopAddress3 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string StopNotes { get; set; }

        // Customer
        public string CustomerName { get; set; }
        public string CustomerNumber { get; set; }
        /// <summary>
        /// Joins the non-blank stop parts with ", " and skips null, empty and whitespace-only
        /// values; Country is not included. For example "12 Main St", null, "  ", "Springfield",
        /// "IL", "62701" gives "12 Main St, Springfield, IL, 62701". If all six parts are blank the
        /// result is an empty string. The value is recomputed on every read.
        /// </summary>
        public string DeliveryAddress => string.Join(", ", new[] { StopAddress1, StopAddress2, StopAddress3, City, State, PostalCode }
            .Where(part => !string.IsNullOrWhiteSpace(part)));

        // Order
        public string OrderNumbers { get; set; }
        public string PONumber { get; set; }
        public string PONumber2 { get; set; }
        public string SalesOrder { get; set; }
        public string InvoiceNumber { get; set; }
        public string DocumentType { get; set; }
        public string ErpOrderType { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? RequiredDeliveryDate { get; set; }
        public DateTime? RequiredShipDate { get; set; }
        public DateTime? ShipDate { get; set; }
        public string ShipViaCode { get; set; }
        public string ShipViaDesc { get; set; }
        public string DeliveryTerms { get; set; }
        public string OrderComment { get; set; }
        public string SpecialInstructions { get; set; }
        public string Warehouse { get; set; }
        public string Branch { get; set; }
        public string Area { get; set; }
        public string Region { get; set; }
        public string SalesRepName { get; set; }
        public string SalesRepPhone { get; set; }
        public string SalesRepEmail { get; set; }
        public string JobReference { get; set; }
        public string Telephone1 { get; set; }
        public string DestCompanyName { get; set; }
        public string DestContactName { get; set; }
        public string DestDock { get; set; }
        public string DestDepartment { get; set; }
        public string DestFloor { get; set; }
        public string ParentOrderNumber { get; set; }
        public int? LegNumber { get; set; }

        // Metrics
        public decimal? TotalOrderWeight { get; set; }
        /// <summary>
        /// These counts default to 0 and are set independently: nothing here ties OrderCount to
        /// DeliveredOrderCount plus RejectedOrderCount, or LineCount to LineItems.Count.
        /// </summary>
        public int OrderCount { get; set; }
        public int DeliveredOrderCount { get; set; }
        public int RejectedOrderCount { get; set; }
        public int LineCount { get; set; }
        public int TotalOrderQty { get; set; }
        public int TotalLoadQty { get; set; }
        public int TotalDeliveredQty { get; set; }
        public int TotalRejectedQty { get; set; }

        // Timing Accuracy
        public DateTime? EtaUtc { get; set; }
        public DateTime? DeliveredAtUtc { get; set; }

        // Capture Metadata
        public string ReceiverName { get; set; }

        // Rejection (optional)
        public string RejectionType { get; set; }
        public string RejectionNotes { get; set; }
        public string RejectionDetails { get; set; }

        // Deviation (optional)
        public string DeviationReason { get; set; }
        public string DeviationNotes { get; set; }

        // Email fields
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public string Email4 { get; set; }
        public string Email5 { get; set; }
        public string ToEmail { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }
        public string HtmlContent1 { get; set; }
        public string HtmlContent2 { get; set; }
        public string HtmlContent3 { get; set; }
        public string HtmlContent4 { get; set; }
        public string HtmlContent5 { get; set; }
        public string HtmlContent6 { get; set; }
        public string HtmlContent7 { get; set; }
        public string HtmlContent8 { get; set; }
        public string HtmlContent9 { get; set; }
        public string HtmlContent10 { get; set; }

        // Line Items
        public List<DeliverEmailMessageLineItem> LineItems { get; set; } = new List<DeliverEmailMessageLineItem>();

        /// <summary>
        /// Like LineItems, this starts as an empty list so attachments can be added without a null
        /// check, but the setter can still replace it with null.
        /// </summary>
        public List<EmailMediaFile> Attachments { get; set; } = new List<EmailMediaFile>();
    }

    /// <summary>
    /// One attachment: the file name and its full content held in memory as a byte array.
    /// </summary>
    public class EmailMediaFile
    {
        public string FileName { get; set; }
        public byte[] Bytes { get; set; }
    }
}
