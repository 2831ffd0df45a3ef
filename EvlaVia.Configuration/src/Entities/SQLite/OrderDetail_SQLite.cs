/*
 * Defines the Entity Framework entity for one order line, stored in the SQLite table "OrderDetail"
 * and tied to its parent Order_SQLite through Order_Id. Many price, quantity and weight values are
 * strings capped by MaxLength, while dimensions, prices and totals held as numbers are nullable
 * decimals, and flags are non-nullable booleans. The Order back reference is hidden from
 * JavaScriptSerializer, so a serialized order can list its lines without looping back to itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using System.Web.Script.Serialization;

using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
	[Table("OrderDetail")]
	public class OrderDetail_SQLite 
	{
		/// <summary>
		/// SQLite.CodeFirst's Autoincrement lets the database assign this key when the row is
		/// inserted.
		/// </summary>
		[Key]
		[Autoincrement]
		public long Id { get; set; } 
		/// <summary>
		/// Holds the parent Order's Id. The ForeignKey attribute on Order names this column, so
		/// setting either the value or the navigation links the line. As a long it is never null,
		/// and an unset value is saved as 0.
		/// </summary>
		[Required(AllowEmptyStrings=true)]
		public long Order_Id { get; set; }
		/// <summary>
		/// Price, cost, quantity and weight values such as this one are stored as text of at most
		/// 50 characters, so callers must parse them before doing arithmetic. Entity Framework
		/// validation rejects a longer string on save.
		/// </summary>
		[MaxLength(50)]
		public string AltPrice { get; set; }
		[MaxLength(50)]
		public string BackOrderQty { get; set; }
		[MaxLength(50)]
		public string Bin { get; set; }
		[MaxLength(50)]
		public string CaseCode { get; set; }
		/// <summary>
		/// Case dimensions and weight are nullable, so a line with no case data stores NULL rather
		/// than 0.
		/// </summary>
		public Decimal? CaseHeight { get; set; }
		public Decimal? CaseLength { get; set; }
		public Decimal? CaseWeight { get; set; }
		public Decimal? CaseWidth { get; set; }
		[MaxLength(50)]
		public string CusPartNumber { get; set; }
		[MaxLength(50)]
		public string Ecc1 { get; set; }
		[MaxLength(50)]
		public string Ecc2 { get; set; }
		[MaxLength(50)]
		public string Ecc3 { get; set; }
		[MaxLength(50)]
		public string Ecc4 { get; set; }
		[MaxLength(50)]
		public string Ecc5 { get; set; }
		[MaxLength(50)]
		public string FreightCharge { get; set; }
		[MaxLength(50)]
        public String HazardousCode { get; set; }
		[MaxLength(50)]
        public string HazardousType { get; set; }
		[MaxLength(50)]
        public string HazardousUom { get; set; }
		[MaxLength(50)]
        public string HazmatCustom1 { get; set; }
		[MaxLength(50)]
        public string HazmatCustom2 { get; set; }
		public Decimal? Height { get; set; }
		[MaxLength(50)]
		public string InitLineNumber { get; set; }
		/// <summary>
		/// Boolean flags are value types, so each column always holds true or false and an unset
		/// flag is saved as false. AllowEmptyStrings only affects string values.
		/// </summary>
		[Required(AllowEmptyStrings = true)]
		public bool IsCase { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsFreightCharge { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsHazardous { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsItemLotNoReq { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsItemSerialNoReq { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsKit { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsMiscCharge { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsServiceCharge { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsTaxable { get; set; }
		[MaxLength(50)]
		public string ItemCost { get; set; }
		[MaxLength(50)]
		public string ItemCustom1 { get; set; }
		[MaxLength(50)]
		public string ItemCustom2 { get; set; }
		[MaxLength(50)]
		public string ItemCustom3 { get; set; }
		[MaxLength(50)]
		public string ItemCustom4 { get; set; }
		[MaxLength(50)]
		public string ItemCustom5 { get; set; }
		public Decimal? ItemDiscPrice { get; set; }
		[MaxLength(50)]
		public string ItemPackagingType { get; set; }
		public Decimal? ItemPrice { get; set; }
		[MaxLength(50)]
		public string ItemPriceCode { get; set; }
		public Decimal? ItemShipClass { get; set; }
		[MaxLength(50)]
		public string ItemUom { get; set; }
		[MaxLength(50)]
		public string ItemVolume { get; set; }
		[MaxLength(50)]
		public string ItemWeight { get; set; }
		[MaxLength(50)]
		public string KitType { get; set; }
		public Decimal? Length { get; set; }
		[MaxLength(50)]
		public string LineNumber { get; set; }
		[MaxLength(50)]
		public string LineType { get; set; }
		[MaxLength(50)]
		public string ManuCountryCode { get; set; }
		[MaxLength(50)]
		public string Nafta1 { get; set; }
		[MaxLength(50)]
		public string Nafta2 { get; set; }
		[MaxLength(50)]
		public string Nafta3 { get; set; }
		[MaxLength(50)]
		public string Nafta4 { get; set; }
		[MaxLength(50)]
		public string Nafta5 { get; set; }
		/// <summary>
		/// OrderQty and ShipQty are strings, so comparing them as text puts "10" before "9".
		/// Convert them to numbers before comparing.
		/// </summary>
		[MaxLength(50)]
		public string OrderQty { get; set; }
		[MaxLength(50)]
		public string PartDesc { get; set; }
		[MaxLength(50)]
		public string PartNumber { get; set; }
		[MaxLength(50)]
		public string ProductClass { get; set; }
		[MaxLength(50)]
		public string ShipQty { get; set; }
		[MaxLength(50)]
		public string Sku { get; set; }
		[MaxLength(50)]
		public string SpecialHandlingFlag { get; set; }
		[MaxLength(50)]
		public string SYS_MConvFactOrdUm { get; set; }
		[MaxLength(50)]
		public string SYS_MDiscValFlag { get; set; }
		[MaxLength(50)]
		public string SYS_MDiscValue { get; set; }
		[MaxLength(50)]
		public string SYS_MFstTaxCode { get; set; }
		[MaxLength(50)]
		public string SYS_MItemDisc1 { get; set; }
		[MaxLength(50)]
		public string SYS_MItemDisc2 { get; set; }
		[MaxLength(50)]
		public string SYS_MItemDisc3 { get; set; }
		[MaxLength(50)]
		public string SYS_MMulDivPrcFct { get; set; }
		[MaxLength(50)]
		public string SYS_MPriceUom { get; set; }
		/// <summary>
		/// This line comment allows up to 500 characters, ten times the usual 50-character limit.
		/// </summary>
		[MaxLength(500)]
		public string SYS_NComment { get; set; }
		[MaxLength(50)]
		public string SYS_NCommentFromLin { get; set; }
		[MaxLength(50)]
		public string SYS_NCommentTextTyp { get; set; }
		[MaxLength(50)]
		public string SYS_NCommentType { get; set; }
		[MaxLength(50)]
		public string TariffCode { get; set; }
		[MaxLength(50)]
		public string TaxCode { get; set; }
		/// <summary>
		/// Line totals are nullable decimals kept apart from the string ItemCost and OrderQty.
		/// Nothing in this type computes them or keeps them in step with price times quantity.
		/// </summary>
		public Decimal? TotalLineCost { get; set; }
		public Decimal? TotalLineCharge { get; set; }
		[MaxLength(50)]
		public string TraceableFlag { get; set; }
		[MaxLength(50)]
		public string UpcCode { get; set; }
		[MaxLength(50)]
		public string Warehouse { get; set; }
		public Decimal? Width { get; set; }
		[MaxLength(50)]
		public string CountryOfOrigin { get; set; }
		[MaxLength(50)]
		public string NMFC { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsHazMat { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsHazMatOrmd { get; set; }
		[MaxLength(50)]
		public string HazMatCode { get; set; }
		[MaxLength(50)]
		public string HazMatDesc { get; set; }
		[MaxLength(50)]
		public string HazMatUom { get; set; }
		public Decimal? HazMatQty { get; set; }
		[MaxLength(50)]
		public string FreightClass { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsShipable { get; set; }
		[MaxLength(200)]
		public string AltDesc { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsSerialNumberReq { get; set; }
		[Required(AllowEmptyStrings = true)]
		public bool IsCommodity { get; set; }
		/// <summary>
		/// One-character flag; Entity Framework validation rejects any longer value on save.
		/// </summary>
		[MaxLength(1)]
		public string BOMFlag { get; set; }

        /// <summary>
        /// ScriptIgnore stops JavaScriptSerializer from following this back reference, so
        /// serializing an Order with its OrderDetails does not loop from order to line to order.
        /// Because the property is virtual, Entity Framework can load the parent lazily.
        /// </summary>
        [ForeignKey("Order_Id")]
        [ScriptIgnore]
		public virtual Order_SQLite Order { get; set; }
    }
}
