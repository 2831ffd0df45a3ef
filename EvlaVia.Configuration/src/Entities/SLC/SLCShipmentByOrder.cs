/*
 * Holds the header of one order within a shipment: order and customer identity, dates, ship-to and
 * sold-to addresses, contacts, tax, currency and freight fields, order totals, and flags. It
 * belongs to one shipment information record and owns two collections, its shipment detail lines
 * and its email details, both created empty by the constructor. The class only stores values, and
 * no property is computed from another, so whoever fills it must keep totals, currency figures and
 * repeated codes consistent.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Entities.SLC
{
    public class SLCShipmentByOrder
    {
        /// <summary>
        /// SLCShipmentDetail does not override equality, so this set compares lines by reference:
        /// adding the same instance twice keeps one entry, while two separate instances with the
        /// same Id both stay.
        /// </summary>
        public SLCShipmentByOrder()
        {
            SLCShipmentDetails = new HashSet<SLCShipmentDetail>();
            SLCEmailDetails = new HashSet<SLCEmailDetail>();
        }

        public long Id { get; set; }
        /// <summary>
        /// A plain long, so an unset link reads 0 rather than null; the SLCShipmentInformation
        /// reference at the end is set separately and is not kept in step with this value.
        /// </summary>
        public long SLCShipmentInformation_Id { get; set; }
        public string SalesOrder { get; set; }
        public string OrderId { get; set; }
        public string ParentOrderId { get; set; }
        /// <summary>
        /// These dates, like ReqDelDate further down, are nullable, so a missing date stays null
        /// instead of taking the DateTime default.
        /// </summary>
        public DateTime? ShipDate { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? ReqShipDate { get; set; }
        public string CustomerNumber { get; set; }
        public string PoNumber1 { get; set; }
        public string ShipViaDesc { get; set; }
        public string ShipViaCode { get; set; }
        public string Salesperson { get; set; }
        public string SpecialInstructions { get; set; }
        public string InvoiceTerms { get; set; }
        public string Warehouse { get; set; }
        public string CustomerName { get; set; }
        public string ShipAddress1 { get; set; }
        public string ShipAddress2 { get; set; }
        public string ShipAddress3 { get; set; }
        public string ShipAddress4 { get; set; }
        public string ShipAddress5 { get; set; }
        public string ShipCountry { get; set; }
        public string ShipPostalCode { get; set; }
        /// <summary>
        /// OrderGLCode and OrdGLCode near the end are two separate strings; setting one leaves the
        /// other unchanged.
        /// </summary>
        public string OrderGLCode { get; set; }
        public string FreightPayTerms { get; set; }
        public string OrderComment { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        /// <summary>
        /// Nullable, so null differs from false; the yes/no flags further down are plain bool and
        /// read false when never set.
        /// </summary>
        public bool? IsTaxExempt { get; set; }
        public string TaxIdNumber { get; set; }
        /// <summary>
        /// Ten free-form strings whose meaning this class does not fix.
        /// </summary>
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
        public string InvoiceNumber { get; set; }
        public string PoNumber2 { get; set; }
        public string JobNumber { get; set; }
        public string OrderStatus { get; set; }
        public string OrderType { get; set; }
        public string OrderMemo1 { get; set; }
        public string OrderMemo2 { get; set; }
        public string OrderMemo3 { get; set; }
        public DateTime? ReqDelDate { get; set; }
        public string AltShipViaCode { get; set; }
        public string OrderShipClass { get; set; }
        public string OrderPackagingType { get; set; }
        public string FreightPayAcct { get; set; }
        public string AltFreightPayAcct { get; set; }
        public string FreightChargeTerms { get; set; }
        public string FreightChargeType { get; set; }
        public string FreightCostType { get; set; }
        public string DeliveryTerms { get; set; }
        public string SalespersonEmail { get; set; }
        public string Branch { get; set; }
        public string Area { get; set; }
        public string Region { get; set; }
        /// <summary>
        /// Each flag is set on its own; no property here derives from or checks another.
        /// </summary>
        public bool IsCustomerOnHold { get; set; }
        public bool IsBackOrder { get; set; }
        public bool IsConsolidatedShipmentParent { get; set; }
        public bool IsConsolidatedShipmentChild { get; set; }
        public bool IsOrderSerialNumberReq { get; set; }
        public bool IsOrderLotNumberReq { get; set; }
        public bool IsAsnReq { get; set; }
        public bool IsResidential { get; set; }
        public bool IsTaxFreight { get; set; }
        public string Operator { get; set; }
        public string ShipCustomerName { get; set; }
        public string ShipCity { get; set; }
        public string ShipStateProv { get; set; }
        /// <summary>
        /// ShipCountry, ShipCountryName and ShipCountryCodeIso are held separately and are not
        /// derived from each other.
        /// </summary>
        public string ShipCountryName { get; set; }
        public string ShipCountryCodeIso { get; set; }
        /// <summary>
        /// The sold-to block mirrors the ship-to fields, and each block may hold different or empty
        /// values.
        /// </summary>
        public string SoldCustomerName { get; set; }
        public string SoldAddress1 { get; set; }
        public string SoldAddress2 { get; set; }
        public string SoldAddress3 { get; set; }
        public string SoldCity { get; set; }
        public string SoldStateProv { get; set; }
        public string SoldPostalCode { get; set; }
        public string SoldCountryName { get; set; }
        public string SoldCountryCodeIso { get; set; }
        public string TelephoneExt1 { get; set; }
        public string TelephoneExt2 { get; set; }
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public string Email4 { get; set; }
        public string Email5 { get; set; }
        public string TaxLoc1 { get; set; }
        public string TaxLoc2 { get; set; }
        public string TaxLoc3 { get; set; }
        public string ExchangeRateCode { get; set; }
        /// <summary>
        /// The rate is stored with its code and the string flag below; no conversion between base,
        /// order and shipment currency happens in this class.
        /// </summary>
        public decimal? ExchangeRatePct { get; set; }
        public string ExchangeRateMulDivFlag { get; set; }
        public string BaseCurrency { get; set; }
        public string OrderCurrency { get; set; }
        public string ShipmentCurrency { get; set; }
        /// <summary>
        /// Nullable totals let null mark an absent figure while 0 is a real zero amount; none is
        /// recomputed from the detail lines.
        /// </summary>
        public decimal? OrdTotalGoodsCharge { get; set; }
        public decimal? OrdTotalGoodsCost { get; set; }
        public decimal? OrdTotalInvoiceCharge { get; set; }
        public decimal? OrdAdjTotalGoodsCharge { get; set; }
        public decimal? OrdAdjTotalInvoiceCharge { get; set; }
        public decimal? CreditAmt { get; set; }
        public decimal? DebitAmt { get; set; }
        /// <summary>
        /// Fixed and percent surcharges are kept apart, and this class does not apply them to any
        /// charge.
        /// </summary>
        public decimal? FixedFreightCharge { get; set; }
        public decimal? FixedFreightSurcharge1 { get; set; }
        public decimal? FixedFreightSurcharge2 { get; set; }
        public decimal? PercentFreightSurcharge1 { get; set; }
        public decimal? PercentFreightSurcharge2 { get; set; }
        /// <summary>
        /// The SYS_ group holds values under their own names; most are strings, flags included,
        /// stored as given.
        /// </summary>
        public decimal? SYS_DiscPct1 { get; set; }
        public decimal? SYS_DiscPct2 { get; set; }
        public decimal? SYS_DiscPct3 { get; set; }
        public string SYS_AltShipAddrFlag { get; set; }
        public string SYS_EntInvoice { get; set; }
        public string SYS_DeliveryNote { get; set; }
        public string SYS_AlternateKey { get; set; }
        public string SYS_GstExemptFlag { get; set; }
        public string SYS_GstExemptORide { get; set; }
        public string SYS_GstExemptNum { get; set; }
        public string SYS_CounterSalesFlag { get; set; }
        public string SYS_MultiShipCode { get; set; }
        public string SYS_WebCreated { get; set; }
        public string SYS_State { get; set; }
        public string SYS_CountyZip { get; set; }
        public string SYS_ExtendedTaxCode { get; set; }
        /// <summary>
        /// Unlike the SYS_ flags above, this is a plain bool and defaults to false.
        /// </summary>
        public bool SYS_IsEdiShippingSystemOrder { get; set; }
        public decimal? ErpFreightCharge { get; set; }
        public decimal? ErpFreightCost { get; set; }
        /// <summary>
        /// A further currency field besides BaseCurrency, OrderCurrency and ShipmentCurrency;
        /// nothing links them.
        /// </summary>
        public string CurrencyCode { get; set; }
        public decimal? OrderedValue { get; set; }
        public decimal? OrderWeight { get; set; }
        public string OrdGLCode { get; set; }

        /// <summary>
        /// Being virtual, these members can be overridden by a derived type; both collections start
        /// empty, while SLCShipmentInformation stays null until assigned.
        /// </summary>
        public virtual ICollection<SLCShipmentDetail> SLCShipmentDetails { get; set; }
        public virtual ICollection<SLCEmailDetail> SLCEmailDetails { get; set; }
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
    }
}
