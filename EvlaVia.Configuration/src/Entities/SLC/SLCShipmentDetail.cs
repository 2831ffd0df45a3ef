/*
 * Holds one line of an order's shipment: part identity and descriptions, quantities, prices and
 * costs, weights and dimensions, tax, customs and hazardous-material data, and flags. Each line
 * belongs to one shipment-by-order record and owns a collection of package contents that the
 * constructor creates empty. It only stores values, so quantities, totals and the overlapping
 * hazard and price fields are neither checked nor derived from one another.
 */
namespace EvlaVia.Configuration.Entities.SLC
{
    public class SLCShipmentDetail
    {
        public SLCShipmentDetail()
        {
            SLCShipmentPackageContents = new System.Collections.Generic.HashSet<SLCShipmentPackageContent>();
        }

        public long Id { get; set; }
        /// <summary>
        /// Non-nullable, so an unset parent reads 0; it is stored apart from the SLCShipmentByOrder
        /// reference and not synced with it.
        /// </summary>
        public long SLCShipmentByOrder_Id { get; set; }
        /// <summary>
        /// The order record has its own OrderId and ParentOrderId; this line keeps separate values
        /// and does not read them from there.
        /// </summary>
        public string OrderId { get; set; }
        public string ParentOrderId { get; set; }
        public System.DateTime? ShipDate { get; set; }
        /// <summary>
        /// A decimal, so a line can carry a fractional number such as 1.5; InitLineNumber below is
        /// a separate string.
        /// </summary>
        public decimal LineNumber { get; set; }
        public string LineType { get; set; }
        public string PartNumber { get; set; }
        public string CusPartNumber { get; set; }
        public string PartDesc { get; set; }
        public string SKU { get; set; }
        public string Warehouse { get; set; }
        /// <summary>
        /// These quantities are independent: with 10 ordered and 6 shipped, BackOrderQty is not set
        /// to 4 here.
        /// </summary>
        public decimal? OrderQty { get; set; }
        public decimal? ShipQty { get; set; }
        public decimal? BackOrderQty { get; set; }
        /// <summary>
        /// Separate from ItemPrice1 and ItemDiscPrice1 further down; no total is computed from
        /// them.
        /// </summary>
        public decimal? ItemPrice { get; set; }
        public decimal? ItemDiscPrice { get; set; }
        public decimal? ItemCost { get; set; }
        public string ItemUom { get; set; }
        /// <summary>
        /// A string, while ItemShipClass1 below is a nullable decimal; the two are not linked.
        /// </summary>
        public string ItemShipClass { get; set; }
        public decimal? ItemWeight { get; set; }
        public decimal? ItemVolume { get; set; }
        public decimal? TotalLineCharge { get; set; }
        public string TariffCode { get; set; }
        public string TaxCode { get; set; }
        public decimal? TotalLineCost { get; set; }
        public string CountryOfOrigin { get; set; }
        public string NMFC { get; set; }
        public string FreightClass { get; set; }
        /// <summary>
        /// These nullable flags differ from the plain bool flags further down, which read false
        /// when never set.
        /// </summary>
        public bool? IsSerialNumberReq { get; set; }
        public string BOMFlag { get; set; }
        public string ProductClass { get; set; }
        public bool? IsTaxable { get; set; }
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
        public string AltPrice { get; set; }
        public string Bin { get; set; }
        public string CaseCode { get; set; }
        /// <summary>
        /// Case and item dimensions carry no unit in this class; the unit depends on the supplied
        /// data.
        /// </summary>
        public decimal? CaseHeight { get; set; }
        public decimal? CaseLength { get; set; }
        public decimal? CaseWeight { get; set; }
        public decimal? CaseWidth { get; set; }
        public string Ecc1 { get; set; }
        public string Ecc2 { get; set; }
        public string Ecc3 { get; set; }
        public string Ecc4 { get; set; }
        public string Ecc5 { get; set; }

        /// <summary>
        /// FreightCharge is a string kept apart from the IsFreightCharge flag, and setting one does
        /// not change the other.
        /// </summary>
        public string FreightCharge { get; set; }
        /// <summary>
        /// The Hazardous fields and the HazMat fields further down, with IsHazardous and IsHazMat,
        /// are two separate sets that nothing keeps matched.
        /// </summary>
        public string HazardousCode { get; set; }
        public string HazardousType { get; set; }
        public string HazardousUom { get; set; }
        public string HazmatCustom1 { get; set; }
        public string HazmatCustom2 { get; set; }
        public decimal? Height { get; set; }
        public string InitLineNumber { get; set; }
        public bool IsCase { get; set; }
        public bool IsFreightCharge { get; set; }
        public bool IsHazardous { get; set; }
        public bool IsItemLotNoReq { get; set; }
        public bool IsItemSerialNoReq { get; set; }
        public bool IsKit { get; set; }
        public bool IsMiscCharge { get; set; }
        public bool IsServiceCharge { get; set; }
        public string ItemCustom1 { get; set; }
        public string ItemCustom2 { get; set; }
        public string ItemCustom3 { get; set; }
        public string ItemCustom4 { get; set; }
        public string ItemCustom5 { get; set; }
        public decimal? ItemDiscPrice1 { get; set; }
        public string ItemPackagingType { get; set; }
        public decimal? ItemPrice1 { get; set; }
        public string ItemPriceCode { get; set; }
        public decimal? ItemShipClass1 { get; set; }
        public string KitType { get; set; }
        public decimal? Length { get; set; }
        public string ManuCountryCode { get; set; }
        public string Nafta1 { get; set; }
        public string Nafta2 { get; set; }
        public string Nafta3 { get; set; }
        public string Nafta4 { get; set; }
        public string Nafta5 { get; set; }
        public string SpecialHandlingFlag { get; set; }
        /// <summary>
        /// Every SYS_ value here is a string, kept as given.
        /// </summary>
        public string SYS_MConvFactOrdUm { get; set; }
        public string SYS_MDiscValFlag { get; set; }
        public string SYS_MDiscValue { get; set; }
        public string SYS_MFstTaxCode { get; set; }
        public string SYS_MItemDisc1 { get; set; }
        public string SYS_MItemDisc2 { get; set; }
        public string SYS_MItemDisc3 { get; set; }
        public string SYS_MMulDivPrcFct { get; set; }
        public string SYS_MPriceUom { get; set; }
        public string SYS_NComment { get; set; }
        public string SYS_NCommentFromLin { get; set; }
        public string SYS_NCommentTextTyp { get; set; }
        public string SYS_NCommentType { get; set; }
        public string TraceableFlag { get; set; }
        public string UpcCode { get; set; }
        public decimal? Width { get; set; }
        public bool IsHazMat { get; set; }

        public bool IsHazMatOrmd { get; set; }
        public string HazMatCode { get; set; }
        public string HazMatDesc { get; set; }
        public string HazMatUom { get; set; }
        /// <summary>
        /// The only numeric hazmat field; null means no quantity was given.
        /// </summary>
        public decimal? HazMatQty { get; set; }
        public string AltDesc { get; set; }
        public bool IsCommodity { get; set; }

        /// <summary>
        /// The parent reference stays null until assigned.
        /// </summary>
        public virtual SLCShipmentByOrder SLCShipmentByOrder { get; set; }
        public virtual System.Collections.Generic.ICollection<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; }
    }
}
