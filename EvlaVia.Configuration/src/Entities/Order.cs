/*
 * Entity Framework maps this record to the "Order" table. It carries an order's identifiers,
 * dates, ship-to and sold-to addresses, contacts, tax, currency, charge totals and system-code
 * fields. A set of [NotMapped] properties holds runtime-only text and flags that are never stored.
 * Navigation properties link the order to one ShipRequest through ShipRequest_Id, to a Customer,
 * and to its OrderDetail lines. OrderDetailsList gives callers a detached List copy of those
 * lines, so they never need a null check. [ScriptIgnore] keeps the ERP entity list and the
 * ShipRequest back-reference out of JavaScriptSerializer output.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// [Serializable] allows binary serialization of the whole object. ExpandableObjectConverter
    /// lets a property grid show an Order as an expandable node instead of a single text value.
    /// </summary>
    [Table("Order")]
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public  class Order : ConfigBaseEntity
    {
        /// <summary>
        /// Every property from here through IsLoadedByFormula is [NotMapped], so EF neither reads
        /// nor writes it. Its value lives only as long as this object instance.
        /// </summary>
        [NotMapped]
        public string LoadError { get; set; }

        [NotMapped]
        public string OrderStatusText { get; set; }

        [NotMapped]
        public string KeyFldUPSChgCost { get; set; }

        [NotMapped]
        public string KeyFldUPSChgValue { get; set; }

        [NotMapped]
        public string ErpFreightChargeStr { get; set; }

        [NotMapped]
        public string ErpFreightCostStr { get; set; }

        [NotMapped]
        public string Company { get; set; }

        [NotMapped]
        public bool IsLoadedByFormula { get; set; }


        /// <summary>
        /// [Key] marks Id as the primary key, so EF uses it to identify and update an existing row.
        /// </summary>
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// This is the foreign key named by the ShipRequest navigation below. Because it is a
        /// non-nullable long, the relationship is required, and an unset value stays 0.
        /// </summary>
        public long ShipRequest_Id { get; set; }

        /// <summary>
        /// StringLength sets the column size when EF builds the schema and is checked by EF
        /// validation on save. A 501-character tracking number therefore fails validation rather
        /// than being truncated.
        /// </summary>
        [StringLength(500)]
        public string TrackingNumber { get; set; }

        [StringLength(50)]
        public string OrderId { get; set; }

        [StringLength(50)]
        public string SalesOrder { get; set; }

        [StringLength(50)]
        public string InvoiceNumber { get; set; }

        [StringLength(50)]
        public string PoNumber1 { get; set; }

        [StringLength(50)]
        public string PoNumber2 { get; set; }

        [StringLength(50)]
        public string JobNumber { get; set; }

        [StringLength(50)]
        public string OrderStatus { get; set; }

        [StringLength(20)]
        public string OrderType { get; set; }

        [StringLength(50)]
        public string OrderComment { get; set; }

        [StringLength(50)]
        public string OrderMemo1 { get; set; }

        [StringLength(50)]
        public string OrderMemo2 { get; set; }

        [StringLength(50)]
        public string OrderMemo3 { get; set; }

        /// <summary>
        /// The SQL datetime type cannot hold dates before 1753. A DateTime.MinValue here would fail
        /// on save, so leave an unknown date null instead.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? ReqShipDate { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? OrderDate { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? ReqDelDate { get; set; }

        [StringLength(20)]
        public string ShipViaCode { get; set; }

        [StringLength(20)]
        public string AltShipViaCode { get; set; }

        [StringLength(50)]
        public string ShipViaDesc { get; set; }

        [StringLength(20)]
        public string OrderShipClass { get; set; }

        [StringLength(20)]
        public string OrderGLCode { get; set; }

        [StringLength(20)]
        public string OrderPackagingType { get; set; }

        [StringLength(20)]
        public string InvoiceTerms { get; set; }

        [StringLength(50)]
        public string FreightPayTerms { get; set; }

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

        /// <summary>
        /// These two columns allow 2000 characters, far more than the 50-character contact fields.
        /// </summary>
        [StringLength(2000)]
        public string Salesperson { get; set; }

        [StringLength(2000)]
        public string SalespersonEmail { get; set; }

        [StringLength(20)]
        public string Warehouse { get; set; }

        [StringLength(20)]
        public string WarehouseCode { get; set; }

        [StringLength(20)]
        public string Branch { get; set; }

        [StringLength(20)]
        public string Area { get; set; }

        [StringLength(20)]
        public string Region { get; set; }

        /// <summary>
        /// The bool flags are non-nullable columns. An order created in code without setting them
        /// is saved with false.
        /// </summary>
        public bool IsRateShop { get; set; }

        public bool IsCustomerOnHold { get; set; }

        public bool IsBackOrder { get; set; }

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
        public string CustomerNumber { get; set; }

        [StringLength(50)]
        public string ShipCustomerName { get; set; }

        [StringLength(50)]
        public string ShipAddress1 { get; set; }

        [StringLength(50)]
        public string ShipAddress2 { get; set; }

        [StringLength(50)]
        public string ShipAddress3 { get; set; }

        [StringLength(50)]
        public string ShipCity { get; set; }

        [StringLength(50)]
        public string ShipStateProv { get; set; }

        [StringLength(20)]
        public string ShipPostalCode { get; set; }

        [StringLength(50)]
        public string ShipCountryName { get; set; }

        /// <summary>
        /// Three characters fits a two- or three-letter ISO country code, but a full country name
        /// here fails validation.
        /// </summary>
        [StringLength(3)]
        public string ShipCountryCodeIso { get; set; }

        [StringLength(50)]
        public string SoldCustomerName { get; set; }

        [StringLength(50)]
        public string SoldAddress1 { get; set; }

        [StringLength(50)]
        public string SoldAddress2 { get; set; }

        [StringLength(50)]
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

        [StringLength(15)]
        public string Telephone1 { get; set; }

        [StringLength(15)]
        public string Telephone2 { get; set; }

        [StringLength(6)]
        public string TelephoneExt1 { get; set; }

        [StringLength(6)]
        public string TelephoneExt2 { get; set; }

        [StringLength(50)]
        public string Email1 { get; set; }

        [StringLength(50)]
        public string Email2 { get; set; }

        [StringLength(50)]
        public string Email3 { get; set; }

        [StringLength(50)]
        public string Email4 { get; set; }

        [StringLength(50)]
        public string Email5 { get; set; }

        [StringLength(50)]
        public string TaxLoc1 { get; set; }

        [StringLength(50)]
        public string TaxLoc2 { get; set; }

        [StringLength(50)]
        public string TaxLoc3 { get; set; }

        [StringLength(10)]
        public string ExchangeRateCode { get; set; }

        /// <summary>
        /// Money and rate values are nullable decimals. Null therefore means "not supplied" and
        /// stays distinct from an explicit 0.
        /// </summary>
        [Column(TypeName = "decimal")]
        public decimal? ExchangeRatePct { get; set; }

        [StringLength(3)]
        public string ExchangeRateMulDivFlag { get; set; }

        [StringLength(10)]
        public string BaseCurrency { get; set; }

        [StringLength(10)]
        public string OrderCurrency { get; set; }

        [StringLength(10)]
        public string ShipmentCurrency { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? OrdTotalGoodsCharge { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? OrdTotalGoodsCost { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? OrdTotalInvoiceCharge { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? OrdAdjTotalGoodsCharge { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? OrdAdjTotalInvoiceCharge { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? CreditAmt { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? DebitAmt { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? FixedFreightCharge { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? FixedFreightSurcharge1 { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? FixedFreightSurcharge2 { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? PercentFreightSurcharge1 { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? PercentFreightSurcharge2 { get; set; }

        /// <summary>
        /// Unlike the string-based SYS_GstExempt flags below, this exemption is a plain bool
        /// column.
        /// </summary>
        public bool IsTaxExempt { get; set; }

        [StringLength(15)]
        public string TaxIdNumber { get; set; }

        [StringLength(50)]
        public string OrderCustom1 { get; set; }

        [StringLength(50)]
        public string OrderCustom2 { get; set; }

        [StringLength(50)]
        public string OrderCustom3 { get; set; }

        [StringLength(50)]
        public string OrderCustom4 { get; set; }

        [StringLength(50)]
        public string OrderCustom5 { get; set; }

        // Syscode fileds.
        [Column(TypeName = "decimal")]
        public decimal? SYS_DiscPct1 { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? SYS_DiscPct2 { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? SYS_DiscPct3 { get; set; }

        /// <summary>
        /// The one-character SYS_ flags are stored as strings, not bools, so comparisons must be
        /// made against their exact character values.
        /// </summary>
        [StringLength(1)]
        public string SYS_AltShipAddrFlag { get; set; }

        [StringLength(20)]
        public string SYS_EntInvoice { get; set; }

        [StringLength(50)]
        public string SYS_DeliveryNote { get; set; }

        [StringLength(300)]
        public string SpecialInstructions { get; set; }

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
        /// This is a non-nullable bool, so it defaults to false like the other flags.
        /// </summary>
        public bool SYS_IsEdiShippingSystemOrder { get; set; }

        public bool IsParent { get; set; }

        /// <summary>
        /// ErpFreightCharge and ErpFreightCost are doubles, not nullable decimals like the other
        /// charges, so they can never be null and start at 0.
        /// </summary>
        public double ErpFreightCharge { get; set; }

        public double ErpFreightCost { get; set; }

        /// <summary>
        /// CurrencyCode is its own 50-character column, separate from the 10-character Base, Order
        /// and Shipment currency fields.
        /// </summary>
        [StringLength(50)]
        public string CurrencyCode { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? OrderedValue { get; set; }

        [Column(TypeName = "decimal")]
        public decimal? OrderWeight { get; set; }

        /// <summary>
        /// OrdGLCode is its own 50-character column, separate from the 20-character OrderGLCode.
        /// </summary>
        [StringLength(50)]
        public string OrdGLCode { get; set; }

        /// <summary>
        /// The initializer runs for new objects and for every row EF loads. Because the property is
        /// not persisted, each load resets it to true until code clears it.
        /// </summary>
        [NotMapped]
        public bool IsAllowShipment { get; set; } = true;


        /// <summary>
        /// Like IsAllowShipment, this starts true on every construction and keeps no stored value.
        /// </summary>
        [NotMapped]
        public bool IsLineItemsValidate { get; set; } = true;

        /// <summary>
        /// The list starts empty, so callers can add to it without a null check. [ScriptIgnore]
        /// stops JavaScriptSerializer from writing it.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public List<EvlaViaEntity> ERPEntities { get; set; } = new List<EvlaViaEntity>();

        /// <summary>
        /// Being virtual lets EF substitute a lazy-loading collection. InverseProperty pairs it
        /// with the Order property on OrderDetail, and the empty List initializer lets new orders
        /// add lines immediately.
        /// </summary>
        [InverseProperty("Order")]
        public virtual ICollection<OrderDetail> OrderDetails { get; set; } = new List<OrderDetail>();

        /// <summary>
        /// InverseProperty pairs this reference with a navigation property named Order on Customer.
        /// </summary>
        [InverseProperty("Order")]
        public virtual Customer Customer { get; set; }
        /// <summary>
        /// ForeignKey binds this navigation to ShipRequest_Id. InverseProperty pairs it with the
        /// Orders collection on ShipRequest, and [ScriptIgnore] stops JavaScriptSerializer from
        /// following this back-reference.
        /// </summary>
        [ForeignKey("ShipRequest_Id")]
        [InverseProperty("Orders")]
        [ScriptIgnore]
        public virtual ShipRequest ShipRequest { get; set; }

        /// <summary>
        /// This read-only, unmapped view exists for callers that need a concrete List.
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public List<OrderDetail> OrderDetailsList 
        { 
            get 
            {
                // OrderDetails has a public setter, so it can be null even though it is
                // initialized. Reading it may also trigger a lazy load.
                if (OrderDetails != null)
                {
                    // ToList builds a new list, so adding to or removing from the result does not
                    // change OrderDetails or what EF saves.
                    return OrderDetails.ToList();
                }
                // A fresh empty list is returned on every call when the collection is null.
                // Anything added to it is therefore discarded.
                return new List<OrderDetail>();
            } 
        }
    }
}
