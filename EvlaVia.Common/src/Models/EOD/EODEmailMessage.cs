using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models.EOD
{
    /// <summary>
    /// An end-of-day e-mail message: one shipment (and order) with its line items, sent to the EvlaViaCentral templates
    /// </summary>
    public class EODEmailMessage
    {
        public long EODShipmentInformationId { get; set; }
        public int CustomerId { get; set; }
        public string TriggerEvent { get; set; }
        public string OrderMethod { get; set; }
        public long EmailTemplateId { get; set; }
        public string Type { get; set; }

        // Shipment
        public string CarrierName { get; set; }
        public string CarrierServiceName { get; set; }
        public string MasterTrackingNumber { get; set; }
        public string TrackingURL { get; set; }
        public DateTime ShipDate { get; set; }
        public decimal Weight { get; set; }
        public decimal PalletQty { get; set; }
        public decimal PieceQty { get; set; }
        public bool VoidIndicator { get; set; }
        public string FreightTerms { get; set; }
        public decimal ShipmentAndHandlingPublishedCharge { get; set; }
        public decimal ShipmentAndHandlingNegotiatedCharge { get; set; }

        // Parent order
        public string ParentOrderId { get; set; }
        public string ParentSalesOrder { get; set; }
        public string PONumber { get; set; }
        public string CompanyName { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }

        // Order
        public string Ord_OrderId { get; set; }
        public string Ord_SalesOrder { get; set; }
        public string Ord_PONumber { get; set; }
        public string Ord_CompanyName { get; set; }
        public string Ord_Address1 { get; set; }
        public string Ord_Address2 { get; set; }
        public string Ord_City { get; set; }
        public string Ord_State { get; set; }
        public string Ord_PostalCode { get; set; }
        public string Ord_Custom1 { get; set; }
        public string Ord_Custom2 { get; set; }
        public string Ord_Custom3 { get; set; }
        public string Ord_Custom4 { get; set; }
        public string Ord_Custom5 { get; set; }
        public string Ord_Custom6 { get; set; }
        public string Ord_Custom7 { get; set; }
        public string Ord_Custom8 { get; set; }
        public string Ord_Custom9 { get; set; }
        public string Ord_Custom10 { get; set; }
        public string OrderMemo1 { get; set; }
        public string OrderMemo2 { get; set; }
        public string OrderMemo3 { get; set; }
        public string Ord_AltShipViaCode { get; set; }
        public string OrderShipClass { get; set; }
        public string OrderPackagingType { get; set; }
        public string Ord_FreightPayAcct { get; set; }
        public string Ord_AltFreightPayAcct { get; set; }
        public string Ord_FreightChargeTerms { get; set; }
        public string Ord_FreightChargeType { get; set; }
        public string Ord_FreightCostType { get; set; }
        public string Ord_DeliveryTerms { get; set; }
        public string Ord_SalespersonEmail { get; set; }
        public string Ord_Branch { get; set; }
        public string Ord_Area { get; set; }
        public string Ord_Region { get; set; }
        public string Ord_SpecialInstructions { get; set; }
        public string Ord_InvoiceTerms { get; set; }
        public string OrderComment { get; set; }
        public string Ord_TaxIdNumber { get; set; }
        public string Ord_ExchangeRateCode { get; set; }

        // Recipients
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public string Email4 { get; set; }
        public string Email5 { get; set; }

        public List<EODEmailMessageLineItem> LineItems { get; set; } = new List<EODEmailMessageLineItem>();

        public List<PDFReportFile> PDFReports { get; set; }
    }

    public class EODEmailMessageLineItem
    {
        public string OrderId { get; set; }
        public string ParentOrderId { get; set; }
        public string SalesOrder { get; set; }
        public string PONumber { get; set; }
        public decimal LineNumber { get; set; }
        public string PartNumber { get; set; }
        public string CusPartNumber { get; set; }
        public string PartDesc { get; set; }
        public string SKU { get; set; }
        public string Warehouse { get; set; }
        public decimal? OrderQty { get; set; }
        public decimal? ShipQty { get; set; }
        public decimal? BackOrderQty { get; set; }
        public decimal? ItemPrice { get; set; }
        public string ItemUom { get; set; }
        public decimal? ItemWeight { get; set; }
        public decimal? TotalLineCharge { get; set; }
    }
}
