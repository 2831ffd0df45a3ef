/*
 * Maps one shipped order to a row of the SLCShipmentByOrder table through data annotations. The
 * row sits between a parent SLCShipmentInformation and its own line items. Each instance carries
 * order header data: ship-to and sold-to addresses, contacts, tax and currency settings, order
 * totals, and blocks of SYS_ and Custom columns. The required SLCShipmentInformation_Id ties it to
 * its parent. SLCShipmentDetails and SLCEmailDetails hold child rows that point back through their
 * SLCShipmentByOrder navigation. The parent link is hidden from JavaScriptSerializer, so
 * serializing an order walks down into its children but never back up.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// The Table attribute fixes the table name, so renaming the class does not change which table
    /// the rows live in.
    /// </summary>
    [Table("SLCShipmentByOrder")]    
    public class SLCShipmentByOrder
    {
        /// <summary>
        /// Primary key; a single long property marked Key is by convention generated by the
        /// database, so a new instance reads 0 until it is saved.
        /// </summary>
        [Key]
        public long Id { get; set; }

        /// <summary>
        /// Nullable, so an order row can exist without a ship request; no navigation property in
        /// this class uses this id.
        /// </summary>
        public long? ShipRequest_Id { get; set; }

        /// <summary>
        /// Non-nullable foreign key named by the ForeignKey attribute on SLCShipmentInformation,
        /// which makes the relationship required: each row must reference a parent, either by
        /// setting this id or by setting the navigation property before saving.
        /// </summary>
        public long SLCShipmentInformation_Id { get; set; }

        [StringLength(50)]
        public string SalesOrder { get; set; }

        [StringLength(50)]
        public string OrderId { get; set; }

        [StringLength(50)]
        public string ParentOrderId { get; set; }

        /// <summary>
        /// The datetime column type maps to SQL Server datetime rather than datetime2, which only
        /// holds dates from 1753 onward at about 3 ms precision, so DateTime.MinValue (year 1)
        /// fails on save while null is stored as NULL; the same holds for OrderDate, ReqShipDate
        /// and ReqDelDate.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? ShipDate { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? OrderDate { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? ReqShipDate { get; set; }

        [StringLength(50)]
        public string CustomerNumber { get; set; }

        [StringLength(50)]
        public string PoNumber1 { get; set; }

        [StringLength(50)]
        public string ShipViaDesc { get; set; }

        [StringLength(20)]
        public string ShipViaCode { get; set; }

        /// <summary>
        /// Salesperson and SalespersonEmail each allow 2000 characters, far more than the 50 used
        /// by most other text fields here.
        /// </summary>
        [StringLength(2000)]
        public string Salesperson { get; set; }

        [StringLength(300)]
        public string SpecialInstructions { get; set; }

        [StringLength(50)]
        public string InvoiceTerms { get; set; }

        [StringLength(50)]
        public string Warehouse { get; set; }

        [StringLength(100)]
        public string CustomerName { get; set; }

        [StringLength(500)]
        public string ShipAddress1 { get; set; }

        [StringLength(500)]
        public string ShipAddress2 { get; set; }

        [StringLength(500)]
        public string ShipAddress3 { get; set; }

        [StringLength(500)]
        public string ShipAddress4 { get; set; }

        [StringLength(500)]
        public string ShipAddress5 { get; set; }

        [StringLength(100)]
        public string ShipCountry { get; set; }

        /// <summary>
        /// Limited to 9 characters while SoldPostalCode allows 20, so a 10-character value that
        /// fits the sold-to field is too long for this one.
        /// </summary>
        [StringLength(9)]
        public string ShipPostalCode { get; set; }

        [StringLength(20)]
        public string OrderGLCode { get; set; }

        [StringLength(50)]
        public string FreightPayTerms { get; set; }

        [StringLength(50)]
        public string OrderComment { get; set; }

        [StringLength(15)]
        public string Telephone1 { get; set; }

        [StringLength(15)]
        public string Telephone2 { get; set; }

        /// <summary>
        /// Nullable, so null can stand for a tax status that was never supplied, unlike the
        /// non-nullable flags below, which read false when not set.
        /// </summary>
        public bool? IsTaxExempt { get; set; }

        [StringLength(15)]
        public string TaxIdNumber { get; set; }

        [StringLength(200)]
        public string Custom1 { get; set; }

        [StringLength(200)]
        public string Custom2 { get; set; }

        [StringLength(200)]
        public string Custom3 { get; set; }

        [StringLength(200)]
        public string Custom4 { get; set; }

        [StringLength(200)]
        public string Custom5 { get; set; }

        [StringLength(200)]
        public string Custom6 { get; set; }

        [StringLength(200)]
        public string Custom7 { get; set; }

        [StringLength(200)]
        public string Custom8 { get; set; }

        [StringLength(200)]
        public string Custom9 { get; set; }

        [StringLength(200)]
        public string Custom10 { get; set; }

        [StringLength(50)]
        public string InvoiceNumber { get; set; }

        [StringLength(50)]
        public string PoNumber2 { get; set; }

        [StringLength(50)]
        public string JobNumber { get; set; }

        [StringLength(50)]
        public string OrderStatus { get; set; }

        [StringLength(20)]
        public string OrderType { get; set; }

        [StringLength(50)]
        public string OrderMemo1 { get; set; }

        [StringLength(50)]
        public string OrderMemo2 { get; set; }

        [StringLength(50)]
        public string OrderMemo3 { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? ReqDelDate { get; set; }

        [StringLength(20)]
        public string AltShipViaCode { get; set; }

        [StringLength(20)]
        public string OrderShipClass { get; set; }

        [StringLength(20)]
        public string OrderPackagingType { get; set; }

       

        [StringLength(20)]
        public string FreightPayAcct { get; set; }

        [StringLength(20)]
        public string AltFreightPayAcct { get; set; }

        [StringLength(20)]
        public string FreightChargeTerms { get; set; }

        [StringLength(20)]
        public string FreightChargeType { get; set; }

        [StringLength(20)]
        public string FreightCostType { get; set; }

        [StringLength(20)]
        public string DeliveryTerms { get; set; }

        [StringLength(2000)]
        public string SalespersonEmail { get; set; }

        [StringLength(20)]
        public string Branch { get; set; }

        [StringLength(20)]
        public string Area { get; set; }

        [StringLength(20)]
        public string Region { get; set; }

        /// <summary>
        /// These bools map to NOT NULL columns and start as false, so an order that never sets them
        /// is stored as not on hold, not a back order, not residential, and so on.
        /// </summary>
        public bool IsCustomerOnHold { get; set; }

        public bool IsBackOrder { get; set; }

        /// <summary>
        /// The parent and child consolidation flags are independent columns; this class does not
        /// relate them to each other or to ParentOrderId.
        /// </summary>
        public bool IsConsolidatedShipmentParent { get; set; }

        public bool IsConsolidatedShipmentChild { get; set; }

        public bool IsOrderSerialNumberReq { get; set; }

        public bool IsOrderLotNumberReq { get; set; }

        public bool IsAsnReq { get; set; }

        public bool IsResidential { get; set; }

        public bool IsTaxFreight { get; set; }

        [StringLength(50)]
        public string Operator { get; set; }

        [StringLength(50)]
        public string ShipCustomerName { get; set; }

        [StringLength(50)]
        public string ShipCity { get; set; }

        [StringLength(50)]
        public string ShipStateProv { get; set; }

        [StringLength(50)]
        public string ShipCountryName { get; set; }

        [StringLength(3)]
        public string ShipCountryCodeIso { get; set; }

        [StringLength(50)]
        public string SoldCustomerName { get; set; }

        [StringLength(500)]
        public string SoldAddress1 { get; set; }

        [StringLength(500)]
        public string SoldAddress2 { get; set; }

        [StringLength(500)]
        public string SoldAddress3 { get; set; }

        [StringLength(50)]
        public string SoldCity { get; set; }

        [StringLength(50)]
        public string SoldStateProv { get; set; }

        [StringLength(20)]
        public string SoldPostalCode { get; set; }

        [StringLength(50)]
        public string SoldCountryName { get; set; }

        [StringLength(3)]
        public string SoldCountryCodeIso { get; set; }

        [StringLength(6)]
        public string TelephoneExt1 { get; set; }

        [StringLength(6)]
        public string TelephoneExt2 { get; set; }

        [StringLength(500)]
        public string Email1 { get; set; }

        [StringLength(500)]
        public string Email2 { get; set; }

        [StringLength(500)]
        public string Email3 { get; set; }

        [StringLength(500)]
        public string Email4 { get; set; }

        [StringLength(500)]
        public string Email5 { get; set; }

        [StringLength(50)]
        public string TaxLoc1 { get; set; }

        [StringLength(50)]
        public string TaxLoc2 { get; set; }

        [StringLength(50)]
        public string TaxLoc3 { get; set; }

        [StringLength(10)]
        public string ExchangeRateCode { get; set; }

        public decimal? ExchangeRatePct { get; set; }

        [StringLength(3)]
        public string ExchangeRateMulDivFlag { get; set; }

        [StringLength(10)]
        public string BaseCurrency { get; set; }

        [StringLength(10)]
        public string OrderCurrency { get; set; }

        [StringLength(10)]
        public string ShipmentCurrency { get; set; }

        public decimal? OrdTotalGoodsCharge { get; set; }

        public decimal? OrdTotalGoodsCost { get; set; }

        public decimal? OrdTotalInvoiceCharge { get; set; }

        public decimal? OrdAdjTotalGoodsCharge { get; set; }

        public decimal? OrdAdjTotalInvoiceCharge { get; set; }

        public decimal? CreditAmt { get; set; }

        public decimal? DebitAmt { get; set; }

        public decimal? FixedFreightCharge { get; set; }

        public decimal? FixedFreightSurcharge1 { get; set; }

        public decimal? FixedFreightSurcharge2 { get; set; }

        public decimal? PercentFreightSurcharge1 { get; set; }

        public decimal? PercentFreightSurcharge2 { get; set; }

        public decimal? SYS_DiscPct1 { get; set; }

        public decimal? SYS_DiscPct2 { get; set; }

        public decimal? SYS_DiscPct3 { get; set; }

        /// <summary>
        /// Most SYS_ members are plain strings between 1 and 50 characters wide, so even
        /// one-character flags are stored and compared as text rather than as bools.
        /// </summary>
        [StringLength(1)]
        public string SYS_AltShipAddrFlag { get; set; }

        [StringLength(20)]
        public string SYS_EntInvoice { get; set; }

        [StringLength(50)]
        public string SYS_DeliveryNote { get; set; }

        [StringLength(10)]
        public string SYS_AlternateKey { get; set; }

        [StringLength(1)]
        public string SYS_GstExemptFlag { get; set; }

        [StringLength(1)]
        public string SYS_GstExemptORide { get; set; }

        [StringLength(15)]
        public string SYS_GstExemptNum { get; set; }

        [StringLength(1)]
        public string SYS_CounterSalesFlag { get; set; }

        [StringLength(5)]
        public string SYS_MultiShipCode { get; set; }

        [StringLength(1)]
        public string SYS_WebCreated { get; set; }

        [StringLength(2)]
        public string SYS_State { get; set; }

        [StringLength(5)]
        public string SYS_CountyZip { get; set; }

        [StringLength(3)]
        public string SYS_ExtendedTaxCode { get; set; }

        /// <summary>
        /// Unlike the other SYS_ members this one is a non-nullable bool, so it is never null and
        /// defaults to false.
        /// </summary>
        public bool SYS_IsEdiShippingSystemOrder { get; set; }

        public decimal? ErpFreightCharge { get; set; }

        public decimal? ErpFreightCost { get; set; }

        [StringLength(50)]
        public string CurrencyCode { get; set; }

        public decimal? OrderedValue { get; set; }

        public decimal? OrderWeight { get; set; }

        /// <summary>
        /// OrdGLCode (50 characters) and OrderGLCode (20 characters) are separate columns, and
        /// setting one does not update the other.
        /// </summary>
        [StringLength(50)]
        public string OrdGLCode { get; set; }


        /// <summary>
        /// Required navigation to the parent, paired by InverseProperty with the parent's
        /// SLCShipmentByOrders collection. ScriptIgnore stops JavaScriptSerializer from following
        /// it. Otherwise, serializing an order would reach the parent, whose collection contains
        /// this order again, and the circular reference would make serialization fail. virtual lets
        /// a lazy-loading proxy fill it on first access.
        /// </summary>
        [ForeignKey("SLCShipmentInformation_Id")]
        [InverseProperty("SLCShipmentByOrders")]
        [ScriptIgnore]
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }

        /// <summary>
        /// Line items of this order, paired with SLCShipmentDetail.SLCShipmentByOrder. The
        /// initializer gives a new instance an empty list rather than null, so details can be added
        /// before saving. This property is not marked ScriptIgnore, so serializing an order
        /// includes its details.
        /// </summary>
        [InverseProperty("SLCShipmentByOrder")]
        public virtual ICollection<SLCShipmentDetail> SLCShipmentDetails { get; set; } = new List<SLCShipmentDetail>();

        /// <summary>
        /// Same pattern for email rows; the pairing needs SLCEmailDetail to expose a navigation
        /// named SLCShipmentByOrder.
        /// </summary>
        [InverseProperty("SLCShipmentByOrder")]
        public virtual ICollection<SLCEmailDetail> SLCEmailDetails { get; set; } = new List<SLCEmailDetail>();
    }
}
