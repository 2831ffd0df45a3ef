using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("ShipmentInformation")]
    public class ShipmentInformation
    {
        [Key]
        public long Id { get; set; }

        public long? ShipRequest_Id { get; set; }

        [StringLength(500)]
        public string TrackingNumber { get; set; }

        [StringLength(50)]
        public string ParentOrderId { get; set; }

        [StringLength(50)]
        public string ParentPoNumber1 { get; set; }

        [StringLength(50)]
        public string ParentPoNumber2 { get; set; }
        [StringLength(500)]
        public string MultiPoNumber1 { get; set; }

        [StringLength(500)]
        public string MultiPoNumber2 { get; set; }

        [StringLength(1000)]
        public string MultiOrderId { get; set; }

        [StringLength(50)]
        public string ParentCustomerNumber { get; set; }

        public bool IsMultiOrder { get; set; }

        [StringLength(50)]
        public string IsMultiOrderStr { get; set; }

        public int? NumberOfParcels { get; set; }

        [NotMapped]
        public int NumberOfLabels { get; set; }

        public int? LTLPieceQuantity { get; set; }

        [StringLength(200)]
        public string Carrier { get; set; }

        [StringLength(500)]
        public string ServiceName { get; set; }

        [StringLength(50)]
        public string ServiceCode { get; set; }

        [StringLength(50)]
        public string ServiceType { get; set; }

        [StringLength(50)]
        public string PackagingType { get; set; }

        [StringLength(3)]
        public string ShipmentCurrency { get; set; }

        public double? ShipTotalGoodsCharge { get; set; }

        public double? ShipTotalGoodsCost { get; set; }

        public double? ShipTotalInvoiceCharge { get; set; }

        public double? ShipAdjTotalGoodsCharge { get; set; }

        public double? ShipAdjTotalInvoiceCharge { get; set; }

        [StringLength(50)]
        public string CarrierShipmentWeightUom { get; set; }

        [StringLength(10)]
        public string ShipmentWeightUom { get; set; }

        public double? ShipRoundedWeight { get; set; }

        public double? ShipActualWeight { get; set; }

        public double? ShipDimWeight { get; set; }

        [StringLength(20)]
        public string FreightPayOption { get; set; }

        [StringLength(20)]
        public string FreightPayTerms { get; set; }

        [StringLength(50)]
        public string CarrierFreightPayTerms { get; set; }

        [StringLength(20)]
        public string FreightPayAccount { get; set; }

        [StringLength(20)]
        public string BillDutyTaxTo { get; set; }

        public bool IsSplitDutyTaxTo { get; set; }

        [StringLength(50)]
        public string IsSplitDutyTaxToStr { get; set; }

        public bool IsHandlingCharge { get; set; }

        [StringLength(50)]
        public string IsHandlingChargeStr { get; set; }

        [StringLength(20)]
        public string HandlingChargeType { get; set; }

        public double? HandlingChargeFlatRate { get; set; }

        public double? HandlingChargePercentage { get; set; }

        public bool IsCarrierDv { get; set; }

        [StringLength(50)]
        public string IsCarrierDvStr { get; set; }

        public double? DvAmount { get; set; }

        public double? DvAmountOrdCurr { get; set; }

        public bool IsShipperPayDv { get; set; }

        [StringLength(50)]
        public string IsShipperPayDvStr { get; set; }

        public bool IsAltDv { get; set; }

        [StringLength(50)]
        public string IsAltDvStr { get; set; }

        public double? AltDvAmount { get; set; }

        public double? AltDvCharge { get; set; }

        public bool IsReturnService { get; set; }

        [StringLength(50)]
        public string IsReturnServiceStr { get; set; }

        [StringLength(50)]
        public string ReturnServiceType { get; set; }

        [StringLength(50)]
        public string ReturnServiceMerchDesc { get; set; }

        public bool IsSaturdayDel { get; set; }

        [StringLength(50)]
        public string IsSaturdayDelStr { get; set; }

        public bool IsSaturdayPickup { get; set; }

        [StringLength(50)]
        public string IsSaturdayPickupStr { get; set; }

        public bool IsSundayDel { get; set; }

        [StringLength(50)]
        public string IsSundayDelStr { get; set; }

        public bool IsSundayPickup { get; set; }

        [StringLength(50)]
        public string IsSundayPickupStr { get; set; }

        [StringLength(50)]
        public string DescOfGoods { get; set; }

        public bool IsDocumentsOnly { get; set; }

        [StringLength(50)]
        public string IsDocumentsOnlyStr { get; set; }

        [StringLength(500)]
        public string SpecialInstructionsForShipment { get; set; }

        [StringLength(500)]
        public string SpecialInstructionsForDelivery { get; set; }

        [StringLength(20)]
        public string ShipperAccount { get; set; }

        [StringLength(50)]
        public string ShipperProfile { get; set; }

        [StringLength(40)]
        public string DelConfirmationOption { get; set; }

        public bool IsDelConfirmSig { get; set; }

        [StringLength(50)]
        public string IsDelConfirmSigStr { get; set; }

        public bool IsDelConfirmNoSig { get; set; }

        [StringLength(50)]
        public string IsDelConfirmNoSigStr { get; set; }

        public bool IsDelConfirmAdultSig { get; set; }

        [StringLength(50)]
        public string IsDelConfirmAdultSigStr { get; set; }

        public bool IsDelConfirmDirectSig { get; set; }

        [StringLength(50)]
        public string IsDelConfirmDirectSigStr { get; set; }

        public bool IsDelConfirmIndirectSig { get; set; }

        [StringLength(50)]
        public string IsDelConfirmIndirectSigStr { get; set; }

        [StringLength(255)]
        public string Reference1 { get; set; }

        [StringLength(255)]
        public string Reference2 { get; set; }

        [StringLength(255)]
        public string Reference3 { get; set; }

        [StringLength(255)]
        public string Reference4 { get; set; }

        [StringLength(255)]
        public string Reference5 { get; set; }

        public bool IsCOD { get; set; }

        [StringLength(50)]
        public string IsCODStr { get; set; }

        [StringLength(6)]
        public string CODType { get; set; }

        public double? CODAmount { get; set; }

        public double? CODAmountOrdCurr { get; set; }

        [StringLength(50)]
        public string CODCurrencyCode { get; set; }

        public bool IsCheckMoneyOrder { get; set; }

        [StringLength(50)]
        public string IsCheckMoneyOrderStr { get; set; }

        public bool IsAddShippingCharges { get; set; }

        [StringLength(50)]
        public string IsAddShippingChargesStr { get; set; }

        public bool IsElecCOD { get; set; }

        [StringLength(50)]
        public string IsElecCODStr { get; set; }

        [StringLength(255)]
        public string MerchandiseDes { get; set; }

        [StringLength(255)]
        public string AdditionalDocuments { get; set; }
        
        [StringLength(255)]
        public string MerchandiseDescForPar { get; set; }

        public bool IsResidential { get; set; }

        [StringLength(50)]
        public string IsResidentialStr { get; set; }

        [StringLength(500)]
        public string ThirdPartyCompany { get; set; }

        [StringLength(500)]
        public string ThirdPartyAddress1 { get; set; }

        [StringLength(500)]
        public string ThirdPartyAddress2 { get; set; }

        [StringLength(500)]
        public string ThirdPartyCity { get; set; }

        [StringLength(500)]
        public string ThirdPartyState { get; set; }

        [StringLength(500)]
        public string ThirdPartyPostalCode { get; set; }

        [StringLength(500)]
        public string ThirdPartyCountry { get; set; }

        [StringLength(3)]
        public string CurrencyCode { get; set; }

        public double? ShipmentPublishedCharge { get; set; }

        public double? ShipmentNegotiatedCharge { get; set; }

        public double? ShipmentAndHandlingPublishedCharge { get; set; }

        public double? ShipmentAndHandlingNegotiatedCharge { get; set; }

        public double? ErpFreightCharge { get; set; }

        public double? ErpFreightCost { get; set; }

        [StringLength(500)]
        public string BOL { get; set; }
        
        [StringLength(200)]
        public string LoadID { get; set; }
        
        public double? InsuredValueCharge { get; set; }

        [StringLength(50)]
        public string ShipDate { get; set; }

        public bool IsVoidIndicator { get; set; }

        [StringLength(50)]
        public string IsVoidIndicatorStr { get; set; }

        public bool IsFreight { get; set; }

        [StringLength(50)]
        public string IsFreightStr { get; set; }

        public bool IsFreeFreight { get; set; }

        public bool IsLTL { get; set; }

        [StringLength(50)]
        public string IsLTLstr { get; set; }

        [StringLength(100)]
        public string MasterTrackingNumber { get; set; }

        [StringLength(100)]
        public string State { get; set; }

        public bool IsAutoPickAndShip { get; set; }

        public double? GoodsExchRate { get; set; }

        public double? ChargesExchRate { get; set; }

        [StringLength(50)]
        public string OrdCurrency { get; set; }

        [StringLength(50)]
        public string CarrCurrency { get; set; }

        [StringLength(50)]
        public string GLCode { get; set; }

        [StringLength(5)]
        public string BaseCurrency { get; set; }

        [StringLength(5)]
        public string CarrierRatingCurrency { get; set; }

        [StringLength(50)]
        public string SCAC { get; set; }

        [StringLength(2147483647)]
        public string CarrierBillDutyTaxTo { get; set; }

        [StringLength(2147483647)]
        public string TrackingUrl { get; set; }

        public bool IsCrossBorderConsolidation { get; set; }

        public bool IsEvlaViaConsolidation { get; set; }

        [StringLength(500)]
        public string ItemDescription { get; set; }

        [StringLength(500)]
        public string EmailLabelTo { get; set; }

        [StringLength(50)]
        public string ExpirationDate { get; set; }

        [StringLength(500)]
        public string EmailReturnMessage { get; set; }

        [StringLength(100)]
        public string ThirdPartyPhone { get; set; }

        [StringLength(100)]
        public string ThirdPartyFax { get; set; }

        [StringLength(50)]
        public string ExpDelDate { get; set; }

        [StringLength(50)]
        public string ExpTranTime { get; set; }

        [StringLength(100)]
        public string DestinationCountry { get; set; }

        [StringLength(100)]
        public string DestinationAttention { get; set; }

        [StringLength(100)]
        public string DestinationCompany { get; set; }

        [StringLength(100)]
        public string DestinationAddress1 { get; set; }

        [StringLength(100)]
        public string DestinationAddress2 { get; set; }

        [StringLength(100)]
        public string DestinationCity { get; set; }

        [StringLength(100)]
        public string DestinationStateProvinceCounty { get; set; }

        [StringLength(100)]
        public string DestinationPostalCode { get; set; }

        [StringLength(50)]
        public string DestinationTelephone { get; set; }

        [StringLength(15)]
        public string DestinationTaxIdNumber { get; set; }

        [StringLength(50)]
        public string EDILabelType { get; set; }


        [StringLength(50)]
        public string TwiddlerId { get; set; }
    }
}
