/*
 * Maps the ShipmentInformation table in the local SQLite store: one flat row per shipment. It
 * holds order and PO references, carrier service, weights, freight and duty billing,
 * special-service flags, COD, a third-party address, charges and a destination address. Like
 * ShipTo, it carries ShipRequest_Id and TrackingNumber, but no navigation property or foreign key
 * joins the two here. Most yes/no options appear twice, as a bool column and as a companion string
 * column ending in Str, and nothing in this class keeps each pair in step. Dates and times are
 * kept as strings, and money, weight and rate fields as nullable doubles.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ShipmentInformation")]
    public class ShipmentInformation_SQLite
    {
        /// <summary>
        /// Autoincrement lets SQLite assign Id without reusing the id of a deleted row; EF reads
        /// the new value back after SaveChanges.
        /// </summary>
        [Key, Autoincrement]
        public long Id { get; set; }

        /// <summary>
        /// Nullable, and no navigation property is declared, so a row can exist without any ship
        /// request id.
        /// </summary>
        public long? ShipRequest_Id { get; set; }

        /// <summary>
        /// SQLite does not enforce declared text lengths itself, so each MaxLength cap holds only
        /// through EF validation, which rejects, for example, a 501-character tracking number on
        /// SaveChanges.
        /// </summary>
        [MaxLength(500)]
        public string TrackingNumber { get; set; }

        [MaxLength(50)]
        public string ParentOrderId { get; set; }

        [MaxLength(50)]
        public string ParentPoNumber1 { get; set; }

        [MaxLength(50)]
        public string ParentPoNumber2 { get; set; }
        /// <summary>
        /// The Multi fields are wider than their single Parent counterparts: 500 and 1000
        /// characters against 50.
        /// </summary>
        [MaxLength(500)]
        public string MultiPoNumber1 { get; set; }

        [MaxLength(500)]
        public string MultiPoNumber2 { get; set; }

        [MaxLength(1000)]
        public string MultiOrderId { get; set; }

        [MaxLength(50)]
        public string ParentCustomerNumber { get; set; }

        /// <summary>
        /// Non-nullable bool, so an unset flag saves as false; the Str twin below is an independent
        /// column.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsMultiOrder { get; set; }

        [MaxLength(50)]
        public string IsMultiOrderStr { get; set; }

        /// <summary>
        /// Null here means no count was given, which is different from 0.
        /// </summary>
        public int? NumberOfParcels { get; set; }

        public int? LTLPieceQuantity { get; set; }

        [MaxLength(200)]
        public string Carrier { get; set; }

        [MaxLength(500)]
        public string ServiceName { get; set; }

        [MaxLength(50)]
        public string ServiceCode { get; set; }

        [MaxLength(50)]
        public string ServiceType { get; set; }

        [MaxLength(50)]
        public string PackagingType { get; set; }

        /// <summary>
        /// Three characters fit a code such as USD; anything longer fails validation.
        /// </summary>
        [MaxLength(3)]
        public string ShipmentCurrency { get; set; }

        /// <summary>
        /// Nullable doubles: null means no value, and sums are binary floating point, so 0.1 + 0.2
        /// gives 0.30000000000000004 rather than 0.3.
        /// </summary>
        public double? ShipTotalGoodsCharge { get; set; }

        public double? ShipTotalGoodsCost { get; set; }

        public double? ShipTotalInvoiceCharge { get; set; }

        public double? ShipAdjTotalGoodsCharge { get; set; }

        public double? ShipAdjTotalInvoiceCharge { get; set; }

        /// <summary>
        /// Weight units are stored apart from the weight values, in two fields of different widths
        /// (50 and 10); nothing here converts between them or ties a unit to a value.
        /// </summary>
        [MaxLength(50)]
        public string CarrierShipmentWeightUom { get; set; }

        [MaxLength(10)]
        public string ShipmentWeightUom { get; set; }

        /// <summary>
        /// Rounded, actual and dim weights are independent columns, and this class computes none of
        /// them from the others.
        /// </summary>
        public double? ShipRoundedWeight { get; set; }

        public double? ShipActualWeight { get; set; }

        public double? ShipDimWeight { get; set; }

        /// <summary>
        /// Freight payment fields are capped at 20 characters, except CarrierFreightPayTerms at 50.
        /// </summary>
        [MaxLength(20)]
        public string FreightPayOption { get; set; }

        [MaxLength(20)]
        public string FreightPayTerms { get; set; }

        [MaxLength(50)]
        public string CarrierFreightPayTerms { get; set; }

        [MaxLength(20)]
        public string FreightPayAccount { get; set; }

        [MaxLength(20)]
        public string BillDutyTaxTo { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsSplitDutyTaxTo { get; set; }

        [MaxLength(50)]
        public string IsSplitDutyTaxToStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsHandlingCharge { get; set; }

        [MaxLength(50)]
        public string IsHandlingChargeStr { get; set; }

        /// <summary>
        /// HandlingChargeType, HandlingChargeFlatRate and HandlingChargePercentage are separate
        /// columns; nothing here picks the rate from the type, so both amounts may be set, or both
        /// null.
        /// </summary>
        [MaxLength(20)]
        public string HandlingChargeType { get; set; }

        public double? HandlingChargeFlatRate { get; set; }

        public double? HandlingChargePercentage { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsCarrierDv { get; set; }

        [MaxLength(50)]
        public string IsCarrierDvStr { get; set; }

        /// <summary>
        /// DvAmount and DvAmountOrdCurr hold two separate amounts; neither is derived from the
        /// other here, and GoodsExchRate below is not applied to them.
        /// </summary>
        public double? DvAmount { get; set; }

        public double? DvAmountOrdCurr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsShipperPayDv { get; set; }

        [MaxLength(50)]
        public string IsShipperPayDvStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsAltDv { get; set; }

        [MaxLength(50)]
        public string IsAltDvStr { get; set; }

        /// <summary>
        /// AltDvAmount and AltDvCharge belong with IsAltDv, but they are stored whether or not the
        /// flag is set.
        /// </summary>
        public double? AltDvAmount { get; set; }

        public double? AltDvCharge { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsReturnService { get; set; }

        [MaxLength(50)]
        public string IsReturnServiceStr { get; set; }

        [MaxLength(50)]
        public string ReturnServiceType { get; set; }

        [MaxLength(50)]
        public string ReturnServiceMerchDesc { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsSaturdayDel { get; set; }

        [MaxLength(50)]
        public string IsSaturdayDelStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsSaturdayPickup { get; set; }

        [MaxLength(50)]
        public string IsSaturdayPickupStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsSundayDel { get; set; }

        [MaxLength(50)]
        public string IsSundayDelStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsSundayPickup { get; set; }

        [MaxLength(50)]
        public string IsSundayPickupStr { get; set; }

        [MaxLength(50)]
        public string DescOfGoods { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDocumentsOnly { get; set; }

        [MaxLength(50)]
        public string IsDocumentsOnlyStr { get; set; }

        [MaxLength(500)]
        public string SpecialInstructionsForShipment { get; set; }

        [MaxLength(500)]
        public string SpecialInstructionsForDelivery { get; set; }

        [MaxLength(20)]
        public string ShipperAccount { get; set; }

        [MaxLength(50)]
        public string ShipperProfile { get; set; }

        /// <summary>
        /// DelConfirmationOption is a free string alongside five separate confirmation bools;
        /// nothing here makes them agree or limits how many of the bools are true.
        /// </summary>
        [MaxLength(40)]
        public string DelConfirmationOption { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDelConfirmSig { get; set; }

        [MaxLength(50)]
        public string IsDelConfirmSigStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDelConfirmNoSig { get; set; }

        [MaxLength(50)]
        public string IsDelConfirmNoSigStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDelConfirmAdultSig { get; set; }

        [MaxLength(50)]
        public string IsDelConfirmAdultSigStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDelConfirmDirectSig { get; set; }

        [MaxLength(50)]
        public string IsDelConfirmDirectSigStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsDelConfirmIndirectSig { get; set; }

        [MaxLength(50)]
        public string IsDelConfirmIndirectSigStr { get; set; }

        /// <summary>
        /// Five fixed reference slots of up to 255 characters each.
        /// </summary>
        [MaxLength(255)]
        public string Reference1 { get; set; }

        [MaxLength(255)]
        public string Reference2 { get; set; }

        [MaxLength(255)]
        public string Reference3 { get; set; }

        [MaxLength(255)]
        public string Reference4 { get; set; }

        [MaxLength(255)]
        public string Reference5 { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsCOD { get; set; }

        [MaxLength(50)]
        public string IsCODStr { get; set; }

        [MaxLength(6)]
        public string CODType { get; set; }

        /// <summary>
        /// CODAmount and CODAmountOrdCurr, like the Dv pair, are two stored amounts;
        /// CODCurrencyCode allows 50 characters, while CurrencyCode below allows 3.
        /// </summary>
        public double? CODAmount { get; set; }

        public double? CODAmountOrdCurr { get; set; }

        [MaxLength(50)]
        public string CODCurrencyCode { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsCheckMoneyOrder { get; set; }

        [MaxLength(50)]
        public string IsCheckMoneyOrderStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsAddShippingCharges { get; set; }

        [MaxLength(50)]
        public string IsAddShippingChargesStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsElecCOD { get; set; }

        [MaxLength(50)]
        public string IsElecCODStr { get; set; }

        [MaxLength(255)]
        public string MerchandiseDes { get; set; }

        [MaxLength(255)]
        public string AdditionalDocuments { get; set; }
        
        [MaxLength(255)]
        public string MerchandiseDescForPar { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsResidential { get; set; }

        [MaxLength(50)]
        public string IsResidentialStr { get; set; }

        /// <summary>
        /// The third-party fields form a full address block, each capped at 500 characters;
        /// ThirdPartyPhone and ThirdPartyFax come further down, capped at 100.
        /// </summary>
        [MaxLength(500)]
        public string ThirdPartyCompany { get; set; }

        [MaxLength(500)]
        public string ThirdPartyAddress1 { get; set; }

        [MaxLength(500)]
        public string ThirdPartyAddress2 { get; set; }

        [MaxLength(500)]
        public string ThirdPartyCity { get; set; }

        [MaxLength(500)]
        public string ThirdPartyState { get; set; }

        [MaxLength(500)]
        public string ThirdPartyPostalCode { get; set; }

        [MaxLength(500)]
        public string ThirdPartyCountry { get; set; }

        [MaxLength(3)]
        public string CurrencyCode { get; set; }

        /// <summary>
        /// Published and negotiated charges are stored side by side, with and without handling, and
        /// no field here is computed from another.
        /// </summary>
        public double? ShipmentPublishedCharge { get; set; }

        public double? ShipmentNegotiatedCharge { get; set; }

        public double? ShipmentAndHandlingPublishedCharge { get; set; }

        public double? ShipmentAndHandlingNegotiatedCharge { get; set; }

        /// <summary>
        /// ErpFreightCharge and ErpFreightCost are separate columns from the carrier charges above.
        /// </summary>
        public double? ErpFreightCharge { get; set; }

        public double? ErpFreightCost { get; set; }

        [MaxLength(500)]
        public string BOL { get; set; }
        
        [MaxLength(200)]
        public string LoadID { get; set; }
        
        public double? InsuredValueCharge { get; set; }

        /// <summary>
        /// Dates are plain strings of up to 50 characters with no format enforced, so ordering by
        /// them is textual: "10/01" sorts before "9/30".
        /// </summary>
        [MaxLength(50)]
        public string ShipDate { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsVoidIndicator { get; set; }

        [MaxLength(50)]
        public string IsVoidIndicatorStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsFreight { get; set; }

        [MaxLength(50)]
        public string IsFreightStr { get; set; }

        /// <summary>
        /// IsFreeFreight has no Str twin, unlike IsFreight above.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsFreeFreight { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsLTL { get; set; }

        [MaxLength(50)]
        public string IsLTLstr { get; set; }

        [MaxLength(100)]
        public string MasterTrackingNumber { get; set; }

        [MaxLength(100)]
        public string State { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsAutoPickAndShip { get; set; }

        /// <summary>
        /// Exchange rates are stored as given; no amount in this class is multiplied by them, and
        /// null leaves a rate unknown rather than treating it as 1.
        /// </summary>
        public double? GoodsExchRate { get; set; }

        public double? ChargesExchRate { get; set; }

        [MaxLength(50)]
        public string OrdCurrency { get; set; }

        [MaxLength(50)]
        public string CarrCurrency { get; set; }

        [MaxLength(50)]
        public string GLCode { get; set; }

        /// <summary>
        /// BaseCurrency and CarrierRatingCurrency are capped at 5, wider than the 3 allowed for
        /// ShipmentCurrency and CurrencyCode, while OrdCurrency and CarrCurrency allow 50.
        /// </summary>
        [MaxLength(5)]
        public string BaseCurrency { get; set; }

        [MaxLength(5)]
        public string CarrierRatingCurrency { get; set; }

        [MaxLength(50)]
        public string SCAC { get; set; }

        /// <summary>
        /// 2147483647 is int.MaxValue, so validation puts no practical cap on these two text
        /// columns.
        /// </summary>
        [MaxLength(2147483647)]
        public string CarrierBillDutyTaxTo { get; set; }

        [MaxLength(2147483647)]
        public string TrackingUrl { get; set; }

        /// <summary>
        /// IsCrossBorderConsolidation and IsEvlaViaConsolidation, like IsFreeFreight and
        /// IsAutoPickAndShip, exist only as bools.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsCrossBorderConsolidation { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsEvlaViaConsolidation { get; set; }

        [MaxLength(500)]
        public string ItemDescription { get; set; }

        [MaxLength(500)]
        public string EmailLabelTo { get; set; }

        [MaxLength(50)]
        public string ExpirationDate { get; set; }

        [MaxLength(500)]
        public string EmailReturnMessage { get; set; }

        [MaxLength(100)]
        public string ThirdPartyPhone { get; set; }

        [MaxLength(100)]
        public string ThirdPartyFax { get; set; }

        [MaxLength(50)]
        public string ExpDelDate { get; set; }

        [MaxLength(50)]
        public string ExpTranTime { get; set; }

        /// <summary>
        /// The Destination fields are a second address block kept on this row; this class does not
        /// read them from or write them to the ShipTo table.
        /// </summary>
        [MaxLength(100)]
        public string DestinationCountry { get; set; }

        [MaxLength(100)]
        public string DestinationAttention { get; set; }

        [MaxLength(100)]
        public string DestinationCompany { get; set; }

        [MaxLength(100)]
        public string DestinationAddress1 { get; set; }

        [MaxLength(100)]
        public string DestinationAddress2 { get; set; }

        [MaxLength(100)]
        public string DestinationCity { get; set; }

        [MaxLength(100)]
        public string DestinationStateProvinceCounty { get; set; }

        [MaxLength(100)]
        public string DestinationPostalCode { get; set; }

        [MaxLength(50)]
        public string DestinationTelephone { get; set; }

        /// <summary>
        /// Capped at 15, the same as TaxIdNumber in ShipTo.
        /// </summary>
        [MaxLength(15)]
        public string DestinationTaxIdNumber { get; set; }

        [MaxLength(50)]
        public string EDILabelType { get; set; }


        [MaxLength(50)]
        public string TwiddlerId { get; set; }
    }
}
