/*
 * Maps one line item of a shipped order to a row of the SLCShipmentDetail table. Each row holds
 * part identity, quantities, prices and costs, dimensions, hazardous-material and customs fields,
 * plus SYS_ and Custom text columns. A required SLCShipmentByOrder_Id ties the line to its
 * SLCShipmentByOrder, whose SLCShipmentDetails collection lists it. SLCShipmentPackageContents
 * holds child rows that point back to this line. As with the order, the upward link is hidden from
 * JavaScriptSerializer, so serialization runs only from order to line to package content.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    [Table("SLCShipmentDetail")]
    public class SLCShipmentDetail
    {
        /// <summary>
        /// Store-generated long key by convention; a new instance reads 0 until saved.
        /// </summary>
        [Key]
        public long Id { get; set; }

        /// <summary>
        /// Non-nullable foreign key for the SLCShipmentByOrder navigation, so the relationship is
        /// required: a line needs an order, given either through this id or by setting the
        /// navigation before saving.
        /// </summary>
        public long SLCShipmentByOrder_Id { get; set; }

        /// <summary>
        /// OrderId and ParentOrderId are plain columns set independently of the order row's own
        /// OrderId and ParentOrderId.
        /// </summary>
        [StringLength(50)]
        public string OrderId { get; set; }

        [StringLength(50)]
        public string ParentOrderId { get; set; }

        /// <summary>
        /// Stored as SQL Server datetime, so dates before 1753 fail on save; null is allowed.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? ShipDate { get; set; }

        /// <summary>
        /// Non-nullable decimal, so it defaults to 0 and can hold values such as 1.5;
        /// InitLineNumber, by contrast, is a 50-character string.
        /// </summary>
        public decimal LineNumber { get; set; }

        [StringLength(1)]
        public string LineType { get; set; }

        [StringLength(50)]
        public string PartNumber { get; set; }

        [StringLength(50)]
        public string CusPartNumber { get; set; }

        [StringLength(50)]
        public string PartDesc { get; set; }

        [StringLength(50)]
        public string SKU { get; set; }

        [StringLength(50)]
        public string Warehouse { get; set; }

        /// <summary>
        /// Quantities are nullable, so null (not supplied) differs from 0. Nothing here derives one
        /// from another: ordering 10 and shipping 6 leaves BackOrderQty unset unless the caller
        /// sets it to 4.
        /// </summary>
        public decimal? OrderQty { get; set; }

        public decimal? ShipQty { get; set; }

        public decimal? BackOrderQty { get; set; }

        public decimal? ItemPrice { get; set; }

        public decimal? ItemDiscPrice { get; set; }

        public decimal? ItemCost { get; set; }

        [StringLength(50)]
        public string ItemUom { get; set; }

        [StringLength(50)]
        public string ItemShipClass { get; set; }

        public decimal? ItemWeight { get; set; }

        public decimal? ItemVolume { get; set; }

        public decimal? TotalLineCharge { get; set; }

        [StringLength(25)]
        public string TariffCode { get; set; }

        [StringLength(50)]
        public string TaxCode { get; set; }

        public decimal? TotalLineCost { get; set; }

        [StringLength(50)]
        public string CountryOfOrigin { get; set; }

        [StringLength(50)]
        public string NMFC { get; set; }

        [StringLength(50)]
        public string FreightClass { get; set; }

        /// <summary>
        /// Nullable, while IsItemSerialNoReq below is a separate non-nullable bool that defaults to
        /// false.
        /// </summary>
        public bool? IsSerialNumberReq { get; set; }

        [StringLength(1)]
        public string BOMFlag { get; set; }

        [StringLength(50)]
        public string ProductClass { get; set; }

        public bool? IsTaxable { get; set; }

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
        public string AltPrice { get; set; }

        [StringLength(50)]
        public string Bin { get; set; }

        [StringLength(50)]
        public string CaseCode { get; set; }

        public decimal? CaseHeight { get; set; }

        public decimal? CaseLength { get; set; }

        public decimal? CaseWeight { get; set; }

        public decimal? CaseWidth { get; set; }

        [StringLength(50)]
        public string Ecc1 { get; set; }

        [StringLength(50)]
        public string Ecc2 { get; set; }

        [StringLength(50)]
        public string Ecc3 { get; set; }

        [StringLength(50)]
        public string Ecc4 { get; set; }

        [StringLength(50)]
        public string Ecc5 { get; set; }

        /// <summary>
        /// Stored as text rather than a number; the bool IsFreightCharge is a separate column.
        /// </summary>
        [StringLength(50)]
        public string FreightCharge { get; set; }

        [StringLength(50)]
        public string HazardousCode { get; set; }

        [StringLength(50)]
        public string HazardousType { get; set; }

        [StringLength(50)]
        public string HazardousUom { get; set; }

        [StringLength(50)]
        public string HazmatCustom1 { get; set; }

        [StringLength(50)]
        public string HazmatCustom2 { get; set; }

        public decimal? Height { get; set; }

        [StringLength(50)]
        public string InitLineNumber { get; set; }

        /// <summary>
        /// These non-nullable flags start as false on a new instance and map to NOT NULL columns.
        /// </summary>
        public bool IsCase { get; set; }

        public bool IsFreightCharge { get; set; }

        public bool IsHazardous { get; set; }

        public bool IsItemLotNoReq { get; set; }

        public bool IsItemSerialNoReq { get; set; }

        public bool IsKit { get; set; }

        public bool IsMiscCharge { get; set; }

        public bool IsServiceCharge { get; set; }

        [StringLength(50)]
        public string ItemCustom1 { get; set; }

        [StringLength(50)]
        public string ItemCustom2 { get; set; }

        [StringLength(50)]
        public string ItemCustom3 { get; set; }

        [StringLength(50)]
        public string ItemCustom4 { get; set; }

        [StringLength(50)]
        public string ItemCustom5 { get; set; }

        /// <summary>
        /// ItemDiscPrice1 and ItemPrice1 are separate columns beside ItemDiscPrice and ItemPrice,
        /// and ItemShipClass1 is a decimal while ItemShipClass is a string.
        /// </summary>
        public decimal? ItemDiscPrice1 { get; set; }

        [StringLength(50)]
        public string ItemPackagingType { get; set; }

        public decimal? ItemPrice1 { get; set; }

        [StringLength(50)]
        public string ItemPriceCode { get; set; }

        public decimal? ItemShipClass1 { get; set; }

        [StringLength(50)]
        public string KitType { get; set; }

        public decimal? Length { get; set; }

        [StringLength(50)]
        public string ManuCountryCode { get; set; }

        [StringLength(50)]
        public string Nafta1 { get; set; }

        [StringLength(50)]
        public string Nafta2 { get; set; }

        [StringLength(50)]
        public string Nafta3 { get; set; }

        [StringLength(50)]
        public string Nafta4 { get; set; }

        [StringLength(50)]
        public string Nafta5 { get; set; }

        [StringLength(50)]
        public string SpecialHandlingFlag { get; set; }

        /// <summary>
        /// Every SYS_ member is a string of at most 50 characters except SYS_NComment at 500, so
        /// any numeric content in them is kept as text.
        /// </summary>
        [StringLength(50)]
        public string SYS_MConvFactOrdUm { get; set; }

        [StringLength(50)]
        public string SYS_MDiscValFlag { get; set; }

        [StringLength(50)]
        public string SYS_MDiscValue { get; set; }

        [StringLength(50)]
        public string SYS_MFstTaxCode { get; set; }

        [StringLength(50)]
        public string SYS_MItemDisc1 { get; set; }

        [StringLength(50)]
        public string SYS_MItemDisc2 { get; set; }

        [StringLength(50)]
        public string SYS_MItemDisc3 { get; set; }

        [StringLength(50)]
        public string SYS_MMulDivPrcFct { get; set; }

        [StringLength(50)]
        public string SYS_MPriceUom { get; set; }

        [StringLength(500)]
        public string SYS_NComment { get; set; }

        [StringLength(50)]
        public string SYS_NCommentFromLin { get; set; }

        [StringLength(50)]
        public string SYS_NCommentTextTyp { get; set; }

        [StringLength(50)]
        public string SYS_NCommentType { get; set; }

        [StringLength(50)]
        public string TraceableFlag { get; set; }

        [StringLength(50)]
        public string UpcCode { get; set; }

        public decimal? Width { get; set; }

        /// <summary>
        /// IsHazMat and IsHazMatOrmd are independent of IsHazardous and the Hazardous* strings;
        /// setting one flag does not change the others.
        /// </summary>
        public bool IsHazMat { get; set; }

        public bool IsHazMatOrmd { get; set; }

        [StringLength(50)]
        public string HazMatCode { get; set; }

        [StringLength(50)]
        public string HazMatDesc { get; set; }

        [StringLength(50)]
        public string HazMatUom { get; set; }
        public decimal? HazMatQty { get; set; }

        [StringLength(200)]
        public string AltDesc { get; set; }

        public bool IsCommodity { get; set; }

        /// <summary>
        /// Required upward navigation, paired with SLCShipmentByOrder.SLCShipmentDetails.
        /// ScriptIgnore stops JavaScriptSerializer from walking from this line back to its order.
        /// That walk would reach this line again through the order's collection and fail as a
        /// circular reference.
        /// </summary>
        [ForeignKey("SLCShipmentByOrder_Id")]
        [InverseProperty("SLCShipmentDetails")]
        [ScriptIgnore]
        public virtual SLCShipmentByOrder SLCShipmentByOrder { get; set; }

        /// <summary>
        /// Starts as an empty list so package content can be added before saving; InverseProperty
        /// needs SLCShipmentPackageContent to expose a SLCShipmentDetail navigation to pair the two
        /// ends.
        /// </summary>
        [InverseProperty("SLCShipmentDetail")]
        public virtual ICollection<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; } = new List<SLCShipmentPackageContent>();
    }
}
