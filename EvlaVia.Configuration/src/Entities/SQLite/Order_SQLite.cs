/*
 * Defines the Entity Framework entity for an order header in the SQLite table "Order". It holds
 * identifiers, dates, ship-to and sold-to addresses, contacts, freight and currency terms, totals
 * and flag columns. Each order belongs to a ShipRequest_SQLite through ShipRequest_Id, owns a
 * collection of OrderDetail_SQLite lines and references a Customer_SQLite. The ShipRequest and
 * Customer references are hidden from JavaScriptSerializer but the lines are not, so serializing
 * an order emits each of its lines once without cycles.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using System.Web.Script.Serialization;

using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
	[Table("Order")]
	public class Order_SQLite
	{
        /// <summary>
        /// Starting with an empty HashSet lets code add lines to a new, unsaved Order without first
        /// checking OrderDetails for null.
        /// </summary>
        public Order_SQLite()
        {
            this.OrderDetails = new HashSet<OrderDetail_SQLite>();
        }

        /// <summary>
        /// The database assigns this key on insert; OrderDetail_SQLite.Order_Id refers to it.
        /// </summary>
        [Key]
		[Autoincrement]
		public long Id { get; set; } 
		/// <summary>
		/// Holds the parent ShipRequest's Id, which the ShipRequest navigation below names as its
		/// foreign key. As a long it is never null and stays 0 until set.
		/// </summary>
		[Required(AllowEmptyStrings=true)]
		public long ShipRequest_Id { get; set; }
		/// <summary>
		/// Tracking numbers may be up to 500 characters, far wider than the 50 used for most
		/// identifiers here.
		/// </summary>
		[MaxLength(500)]
		public string TrackingNumber { get; set; }
		[MaxLength(50)]
		public string OrderId { get; set; }
		[MaxLength(50)]
		public string SalesOrder { get; set; }
		[MaxLength(50)]
		public string InvoiceNumber { get; set; }
		[MaxLength(50)]
		public string PoNumber1 { get; set; }
		[MaxLength(50)]
		public string PoNumber2 { get; set; }
		[MaxLength(50)]
		public string JobNumber { get; set; }
		[MaxLength(50)]
		public string OrderStatus { get; set; }
		[MaxLength(20)]
		public string OrderType { get; set; }
		[MaxLength(50)]
		public string OrderComment { get; set; }
		[MaxLength(50)]
		public string OrderMemo1 { get; set; }
		[MaxLength(50)]
		public string OrderMemo2 { get; set; }
		[MaxLength(50)]
		public string OrderMemo3 { get; set; }
		/// <summary>
		/// All three dates are nullable, so an order can be stored before any date is known.
		/// </summary>
		public DateTime? ReqShipDate { get; set; }
		public DateTime? OrderDate { get; set; }
		public DateTime? ReqDelDate { get; set; }
		[MaxLength(20)]
		public string ShipViaCode { get; set; }
		[MaxLength(20)]
		public string AltShipViaCode { get; set; }
		[MaxLength(50)]
		public string ShipViaDesc { get; set; }
		[MaxLength(20)]
		public string OrderShipClass { get; set; }
		[MaxLength(20)]
		public string OrderGLCode { get; set; }
		[MaxLength(20)]
		public string OrderPackagingType { get; set; }
		[MaxLength(20)]
		public string InvoiceTerms { get; set; }
		[MaxLength(50)]
		public string FreightPayTerms { get; set; }
		[MaxLength(20)]
		public string FreightPayAcct { get; set; }
		[MaxLength(20)]
		public string AltFreightPayAcct { get; set; }
		[MaxLength(20)]
		public string FreightChargeTerms { get; set; }
		[MaxLength(20)]
		public string FreightChargeType { get; set; }
		[MaxLength(20)]
		public string FreightCostType { get; set; }
		[MaxLength(20)]
		public string DeliveryTerms { get; set; }
		/// <summary>
		/// Salesperson and SalespersonEmail allow 2000 characters, the widest text columns on this
		/// entity.
		/// </summary>
		[MaxLength(2000)]
		public string Salesperson { get; set; }
		[MaxLength(2000)]
		public string SalespersonEmail { get; set; }
		[MaxLength(20)]
		public string Warehouse { get; set; }
		[MaxLength(20)]
		public string WarehouseCode { get; set; }
		[MaxLength(20)]
		public string Branch { get; set; }
		[MaxLength(20)]
		public string Area { get; set; }
		[MaxLength(20)]
		public string Region { get; set; }
		/// <summary>
		/// Booleans are value types, so each column is NOT NULL and an unset flag is saved as
		/// false.
		/// </summary>
		[Required(AllowEmptyStrings = true)]
		public bool IsRateShop { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsCustomerOnHold { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsBackOrder { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsConsolidatedShipmentParent { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsConsolidatedShipmentChild { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsOrderSerialNumberReq { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsOrderLotNumberReq { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsAsnReq { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsResidential { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsTaxFreight { get; set; }
		[MaxLength(50)]
		public string Operator { get; set; }
		[MaxLength(50)]
		public string CustomerNumber { get; set; }
		[MaxLength(50)]
		public string ShipCustomerName { get; set; }
		[MaxLength(50)]
		public string ShipAddress1 { get; set; }
		[MaxLength(50)]
		public string ShipAddress2 { get; set; }
        [MaxLength(50)]
		public string ShipAddress3 { get; set; }
		[MaxLength(50)]
		public string ShipCity { get; set; }
		[MaxLength(50)]
		public string ShipStateProv { get; set; }
		[MaxLength(20)]
		public string ShipPostalCode { get; set; }
		[MaxLength(50)]
		public string ShipCountryName { get; set; }
		/// <summary>
		/// Country codes are limited to 3 characters. A three-letter code fits here, but a full
		/// country name belongs in ShipCountryName.
		/// </summary>
		[MaxLength(3)]
		public string ShipCountryCodeIso { get; set; }
		[MaxLength(50)]
		public string SoldCustomerName { get; set; }
		[MaxLength(50)]
		public string SoldAddress1 { get; set; }
		[MaxLength(50)]
		public string SoldAddress2 { get; set; }
		[MaxLength(50)]
		public string SoldAddress3 { get; set; }
		[MaxLength(50)]
		public string SoldCity { get; set; }
		[MaxLength(50)]
		public string SoldStateProv { get; set; }
		[MaxLength(20)]
		public string SoldPostalCode { get; set; }
		[MaxLength(50)]
		public string SoldCountryName { get; set; }
		[MaxLength(3)]
		public string SoldCountryCodeIso { get; set; }
		/// <summary>
		/// Telephone numbers are limited to 15 characters and their extensions to 6. Entity
		/// Framework validation rejects longer values on save instead of truncating them.
		/// </summary>
		[MaxLength(15)]
		public string Telephone1 { get; set; }
		[MaxLength(15)]
		public string Telephone2 { get; set; }
		[MaxLength(6)]
		public string TelephoneExt1 { get; set; }
		[MaxLength(6)]
		public string TelephoneExt2 { get; set; }
		[MaxLength(50)]
		public string Email1 { get; set; }
		[MaxLength(50)]
		public string Email2 { get; set; }
		[MaxLength(50)]
		public string Email3 { get; set; }
		[MaxLength(50)]
		public string Email4 { get; set; }
		[MaxLength(50)]
		public string Email5 { get; set; }
		[MaxLength(50)]
		public string TaxLoc1 { get; set; }
		[MaxLength(50)]
		public string TaxLoc2 { get; set; }
		[MaxLength(50)]
		public string TaxLoc3 { get; set; }
		[MaxLength(10)]
		public string ExchangeRateCode { get; set; }
        /// <summary>
        /// Rates, totals, charges and surcharges are nullable decimals, so NULL means the value was
        /// not supplied and stays distinct from 0.
        /// </summary>
        public Decimal? ExchangeRatePct { get; set; }
        [MaxLength(3)]
		public string ExchangeRateMulDivFlag { get; set; }
		[MaxLength(10)]
		public string BaseCurrency { get; set; }
		[MaxLength(10)]
		public string OrderCurrency { get; set; }
		[MaxLength(10)]
		public string ShipmentCurrency { get; set; }
        public Decimal? OrdTotalGoodsCharge { get; set; }
        public Decimal? OrdTotalGoodsCost { get; set; }
        public Decimal? OrdTotalInvoiceCharge { get; set; }
        public Decimal? OrdAdjTotalGoodsCharge { get; set; }
        public Decimal? OrdAdjTotalInvoiceCharge { get; set; }
        public Decimal? CreditAmt { get; set; }
        public Decimal? DebitAmt { get; set; }
        public Decimal? FixedFreightCharge { get; set; }
        public Decimal? FixedFreightSurcharge1 { get; set; }
        public Decimal? FixedFreightSurcharge2 { get; set; }
        public Decimal? PercentFreightSurcharge1 { get; set; }
        public Decimal? PercentFreightSurcharge2 { get; set; }
        [Required(AllowEmptyStrings = true)]
		public bool IsTaxExempt { get; set; }
		[MaxLength(15)]
		public string TaxIdNumber { get; set; }
		[MaxLength(50)]
		public string OrderCustom1 { get; set; }
		[MaxLength(50)]
		public string OrderCustom2 { get; set; }
		[MaxLength(50)]
		public string OrderCustom3 { get; set; }
		[MaxLength(50)]
		public string OrderCustom4 { get; set; }
		[MaxLength(50)]
		public string OrderCustom5 { get; set; }
        public Decimal? SYS_DiscPct1 { get; set; }
        public Decimal? SYS_DiscPct2 { get; set; }
        public Decimal? SYS_DiscPct3 { get; set; }
        /// <summary>
        /// Each SYS_ flag column allows only one character, so it holds a single-character code.
        /// </summary>
        [MaxLength(1)]
		public string SYS_AltShipAddrFlag { get; set; }
		[MaxLength(20)]
		public string SYS_EntInvoice { get; set; }
		[MaxLength(50)]
		public string SYS_DeliveryNote { get; set; }
		[MaxLength(300)]
		public string SpecialInstructions { get; set; }
		[MaxLength(10)]
		public string SYS_AlternateKey { get; set; }
		[MaxLength(1)]
		public string SYS_GstExemptFlag { get; set; }
		[MaxLength(1)]
		public string SYS_GstExemptORide { get; set; }
		[MaxLength(15)]
		public string SYS_GstExemptNum { get; set; }
		[MaxLength(1)]
		public string SYS_CounterSalesFlag { get; set; }
		[MaxLength(5)]
		public string SYS_MultiShipCode { get; set; }
		[MaxLength(1)]
		public string SYS_WebCreated { get; set; }
		[MaxLength(2)]
		public string SYS_State { get; set; }
		[MaxLength(5)]
		public string SYS_CountyZip { get; set; }
		[MaxLength(3)]
		public string SYS_ExtendedTaxCode { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool SYS_IsEdiShippingSystemOrder { get; set; }
		[Required(AllowEmptyStrings=true)]
		public bool IsParent { get; set; }
		/// <summary>
		/// ErpFreightCharge and ErpFreightCost are non-nullable doubles, unlike the decimal money
		/// fields, so unset values are stored as 0. Combining them with the decimal totals needs an
		/// explicit conversion.
		/// </summary>
		[Required(AllowEmptyStrings=true)]
		public double ErpFreightCharge { get; set; }
		[Required(AllowEmptyStrings=true)]
		public double ErpFreightCost { get; set; }
		/// <summary>
		/// Here AllowEmptyStrings does apply: validation rejects null but accepts an empty string,
		/// and it rejects any value over 50 characters.
		/// </summary>
		[Required(AllowEmptyStrings=true)]
		[MaxLength(50)]
		public string CurrencyCode { get; set; }
        public Decimal? OrderedValue { get; set; }
        public Decimal? OrderWeight { get; set; }
		[MaxLength(50)]
		public string OrdGLCode { get; set; }

		/// <summary>
		/// Hidden from JavaScriptSerializer, so a serialized order does not pull in its customer.
		/// </summary>
		[ScriptIgnore]
        public virtual Customer_SQLite Customer { get; set; }
		/// <summary>
		/// This collection is not marked ScriptIgnore, so serializing an order includes its lines.
		/// Each line hides its own Order reference, which ends the cycle.
		/// </summary>
		public virtual ICollection<OrderDetail_SQLite> OrderDetails { get; set; }

        /// <summary>
        /// Hidden from JavaScriptSerializer, which would otherwise walk up from the order to its
        /// ship request.
        /// </summary>
        [ForeignKey("ShipRequest_Id")]
        [ScriptIgnore]
		public virtual ShipRequest_SQLite ShipRequest { get; set; }
    }
}
