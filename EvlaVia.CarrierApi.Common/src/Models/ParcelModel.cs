/*
 * Describes one package in a shipment: weights and dimensions with their units, reference fields,
 * declared value and COD settings, delivery confirmation choices, void state, charge totals,
 * freight class fields and additional handling. It is plain data with no validation, so units,
 * ranges and combinations of flags are not checked here.
 */
namespace EvlaVia.CarrierApi.Common.Models
{
    public class ParcelModel
    {
        /// <summary>
        /// Held as a string; ShipPackageResponseModel carries a field of the same name.
        /// </summary>
        public string SequenceNumber { get; set; }
        public double? ParActualWeight { get; set; }
        /// <summary>
        /// LB or KG
        /// </summary>
        public string WeightUnit { get; set; }
        /// <summary>
        /// Rounded and dimensional weights are separate nullable values; nothing here derives them
        /// from the actual weight or the dimensions.
        /// </summary>
        public double? ParRoundedWeight { get; set; }
        public double? ParDimWeight { get; set; }
        /// <summary>
        /// Dimensions are nullable, so a missing value is null rather than zero, and their unit is
        /// the free-text DimensionUnit.
        /// </summary>
        public double? Length { get; set; }
        public double? Width { get; set; }
        public double? Height { get; set; }
        public string DimensionUnit { get; set; }
        public string Reference1 { get; set; }
        public string Reference2 { get; set; }
        public string Reference3 { get; set; }
        public string Reference4 { get; set; }
        public string Reference5 { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 when never set.
        /// </summary>
        public int GroupPackageCount { get; set; }
        public double? DvAmount { get; set; }
        public string DvCurrency { get; set; }
        public string ItemDescription { get; set; }
        public string TrackingNumber { get; set; }
        /// <summary>
        /// Five independent delivery confirmation flags; nothing in the class stops more than one
        /// from being true.
        /// </summary>
        public bool IsDelConfirmSig { get; set; }
        public bool IsDelConfirmNoSig { get; set; }
        public bool IsDelConfirmAdultSig { get; set; }
        public bool IsDelConfirmDirectSig { get; set; }
        public bool IsDelConfirmIndirectSig { get; set; }
        public bool IsCod { get; set; }
        /// <summary>
        /// Nullable amount; IsCod, CodType and CodCurrencyCode are set separately from it.
        /// </summary>
        public double? CodAmount { get; set; }
        /// <summary>
        /// Bool flags have string twins with the Str suffix, and nothing here keeps each pair in
        /// agreement.
        /// </summary>
        public bool IsCarrierDV { get; set; }
        public string IsCarrierDVStr { get; set; }
        public bool IsAltDV { get; set; }
        public string IsAltDVStr { get; set; }
        public double? DvAmountOrdCurr { get; set; }
        public bool IsShipperPayDv { get; set; }
        public string IsShipperPayDvStr { get; set; }
        public double? AltDvAmount { get; set; }
        public double? AltDvCharge { get; set; }
        /// <summary>
        /// A nullable long, unlike GroupPackageCount, so "not given" and zero stay distinct.
        /// </summary>
        public long? PiecesOnPallet { get; set; }
        public string IsCodStr { get; set; }
        public string CodType { get; set; }
        public double? CODAmountOrdCurr { get; set; }
        public string CodCurrencyCode { get; set; }
        public bool IsCheckMoneyOrder { get; set; }
        public string IsCheckMoneyOrderStr { get; set; }
        public bool IsAddShippingCharges { get; set; }
        public string IsAddShippingChargesStr { get; set; }
        public bool IsVoid { get; set; }
        public string IsVoidStr { get; set; }
        /// <summary>
        /// Reference, published and negotiated charges are kept apart, each nullable.
        /// </summary>
        public double? ParRefCharge { get; set; }
        public double? ParPublishedCharge { get; set; }
        public double? ParNegRatesCharge { get; set; }
        public string PostalServiceTrackingID { get; set; }
        public string GroundNMFC { get; set; }
        public string GroundSub { get; set; }
        public string GroundFreightClass { get; set; }
        /// <summary>
        /// Goods and invoice totals come with adjusted versions, all stored independently.
        /// </summary>
        public double? ParTotalGoodsCharge { get; set; }
        public double? ParTotalGoodsCost { get; set; }
        public double? ParTotalInvoiceCharge { get; set; }
        public double? ParAdjTotalGoodsCharge { get; set; }
        public double? ParAdjTotalInvoiceCharge { get; set; }
        public string Packaging { get; set; }
        /// <summary>
        /// The handling flag, charge and currency are separate, so a charge can be present while
        /// the flag is false.
        /// </summary>
        public bool IsAdditionalHandling { get; set; }
        public double? AdditionalHandlingCharge { get; set; }
        public string AdditionalHandlingCurrency { get; set; }
    }
}
