/*
 * Holds one shipment record as plain settable properties plus ten child collections, with no
 * behavior beyond the constructor. Child rows such as packages, package contents and international
 * documents point back through their own SLCShipmentInformation_Id, a long that matches Id, and a
 * SLCShipmentInformation reference, while this class holds their collections. The constructor
 * fills every collection with an empty HashSet, so code can add children to a fresh instance
 * straight away. SLInternationalDocumentation and SLInternationalGood are declared in the
 * enclosing Entities namespace and resolve here without a using directive.
 */
namespace EvlaVia.Configuration.Entities.SLC
{
    using System;
    using System.Collections.Generic;
    
    public class SLCShipmentInformation
    {
        /// <summary>
        /// Each navigation collection starts empty rather than null, so Count is 0 and Add works on
        /// a new instance. A HashSet skips an item only when Equals and GetHashCode report it is
        /// already there. SLCShipmentPackage and SLCShipmentPackageContent do not override them, so
        /// two distinct objects with the same Id are both kept.
        /// </summary>
        public SLCShipmentInformation()
        {
            this.SLASNs = new HashSet<SLASN>();
            this.SLCShipmentByOrders = new HashSet<SLCShipmentByOrder>();
            this.SLShipmentLTLDetails = new HashSet<SLShipmentLTLDetail>();
            this.SLCShipmentPackageContents = new HashSet<SLCShipmentPackageContent>();
            this.SLInternationalDocumentations = new HashSet<SLInternationalDocumentation>();
            this.SLInternationalGoods = new HashSet<SLInternationalGood>();
            this.SLParcels = new HashSet<SLParcel>();
            this.SLShipFroms = new HashSet<SLShipFrom>();
            this.SLShipToes = new HashSet<SLShipTo>();
            this.SLCShipmentPackages = new HashSet<SLCShipmentPackage>();
        }
    
        /// <summary>
        /// Key of the shipment. Child classes store it in SLCShipmentInformation_Id properties of
        /// the same long type, which is nullable only in SLCShipmentPackage. A new instance holds 0
        /// until it is set.
        /// </summary>
        public long Id { get; set; }
        public string ParentOrderId { get; set; }
        /// <summary>
        /// Nullable dates stay null when unset instead of taking DateTime.MinValue. Nothing here
        /// converts time zones, so Kind is whatever the caller assigned.
        /// </summary>
        public Nullable<System.DateTime> ShipDate { get; set; }
        public string CarrierName { get; set; }
        public string CarrierServiceName { get; set; }
        public string MasterTrackingNumber { get; set; }
        public string ProNumber { get; set; }
        public string BolNumber { get; set; }
        public string RecordStatus { get; set; }
        /// <summary>
        /// Plain bool, so a new shipment is not void until this is set to true; unlike the nullable
        /// fields, it has no unknown state.
        /// </summary>
        public bool IsVoidIndicator { get; set; }
        /// <summary>
        /// Nullable, so an unknown count (null) differs from a real 0. It is not derived from
        /// SLParcels or SLCShipmentPackages, so the count can disagree with them unless the writer
        /// keeps them equal.
        /// </summary>
        public Nullable<int> NumberOfParcels { get; set; }
        /// <summary>
        /// Weight and the Ship*Weight values carry no unit of their own; the units are held only as
        /// text in ShipmentWeightUom and CarrierShipmentWeightUom.
        /// </summary>
        public Nullable<decimal> Weight { get; set; }
        public string Warehouse { get; set; }
        public string StationId { get; set; }
        /// <summary>
        /// Non-nullable, so it is 0 until assigned. SLInternationalDocumentation and
        /// SLInternationalGood hold ShipRequest_Id as long? and can leave it null.
        /// </summary>
        public long ShipRequest_Id { get; set; }
        /// <summary>
        /// Five fixed email slots: a sixth address has nowhere to go, and unused slots stay null.
        /// </summary>
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Email3 { get; set; }
        public string Email4 { get; set; }
        public string Email5 { get; set; }
        /// <summary>
        /// Custom1 to Custom10 and HtmlContent1 to HtmlContent10 are free text slots; this class
        /// enforces no format or length on them.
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
        public string HtmlContent1 { get; set; }
        public string HtmlContent2 { get; set; }
        public string HtmlContent3 { get; set; }
        public string HtmlContent4 { get; set; }
        public string HtmlContent5 { get; set; }
        public string HtmlContent6 { get; set; }
        public string HtmlContent7 { get; set; }
        public string HtmlContent8 { get; set; }
        public string HtmlContent9 { get; set; }
        public string HtmlContent10 { get; set; }
        /// <summary>
        /// Charge amounts use decimal, so a value such as 0.10 is kept exactly. The international
        /// documentation and goods classes use double for money, so copying values between them can
        /// change the last digits.
        /// </summary>
        public Nullable<decimal> ShipmentAndHandlingPublishedCharge { get; set; }
        public Nullable<decimal> ShipmentAndHandlingNegotiatedCharge { get; set; }
        public Nullable<decimal> ShipmentPublishedCharge { get; set; }
        public Nullable<decimal> ShipmentNegotiatedCharge { get; set; }
        public Nullable<decimal> ErpFreightCharge { get; set; }
        public Nullable<decimal> ErpFreightCost { get; set; }
        public bool IsFreeFreight { get; set; }
        public string CarrierShipmentWeightUom { get; set; }
        public string ShipmentWeightUom { get; set; }
        /// <summary>
        /// ShipRoundedWeight is an int while ShipActualWeight and ShipDimWeight are decimal, so
        /// storing a value like 2.4 here loses the fraction; the rounding rule is left to the
        /// writer.
        /// </summary>
        public Nullable<int> ShipRoundedWeight { get; set; }
        public Nullable<decimal> ShipActualWeight { get; set; }
        public Nullable<decimal> ShipDimWeight { get; set; }
        public bool IsMultiOrder { get; set; }
        public string MultiOrderId { get; set; }
        public string MultiPoNumber1 { get; set; }
        public string MultiPoNumber2 { get; set; }
        public string ParentPoNumber1 { get; set; }
        public string ParentPoNumber2 { get; set; }
        public string ParentCustomerNumber { get; set; }
        public string ShipmentCurrency { get; set; }
        public Nullable<decimal> ShipTotalGoodsCharge { get; set; }
        public Nullable<decimal> ShipTotalGoodsCost { get; set; }
        public Nullable<decimal> ShipTotalInvoiceCharge { get; set; }
        public Nullable<decimal> ShipAdjTotalGoodsCharge { get; set; }
        public Nullable<decimal> ShipAdjTotalInvoiceCharge { get; set; }
        public string ShipperAccount { get; set; }
        public string ShipperProfile { get; set; }
        public string FreightPayTerms { get; set; }
        public string CarrierFreightPayTerms { get; set; }
        public string FreightPayAccount { get; set; }
        public string FreightPayOption { get; set; }
        public string BillDutyTaxTo { get; set; }
        public string CarrierBillDutyTaxTo { get; set; }
        public bool IsSplitDutyTaxTo { get; set; }
        public bool IsHandlingCharge { get; set; }
        public string HandlingChargeType { get; set; }
        /// <summary>
        /// The flat rate and the percentage are stored side by side. Nothing here chooses between
        /// them from HandlingChargeType, so readers must check that field themselves.
        /// </summary>
        public Nullable<decimal> HandlingChargeFlatRate { get; set; }
        public Nullable<decimal> HandlingChargePercentage { get; set; }
        public bool IsCarrierDv { get; set; }
        /// <summary>
        /// DvAmount and DvAmountOrdCurr are independent properties; no exchange rate is applied
        /// between them here, so both must be written.
        /// </summary>
        public Nullable<decimal> DvAmount { get; set; }
        public Nullable<decimal> DvAmountOrdCurr { get; set; }
        public Nullable<decimal> InsuredValueCharge { get; set; }
        public bool IsShipperPayDv { get; set; }
        public bool IsAltDv { get; set; }
        public Nullable<decimal> AltDvAmount { get; set; }
        public Nullable<decimal> AltDvCharge { get; set; }
        public bool IsReturnService { get; set; }
        public string ReturnServiceType { get; set; }
        public string ReturnServiceMerchDesc { get; set; }
        public bool IsSaturdayDel { get; set; }
        public bool IsSaturdayPickup { get; set; }
        public bool IsSundayDel { get; set; }
        public bool IsSundayPickup { get; set; }
        public string DelConfirmationOption { get; set; }
        public bool IsDelConfirmSig { get; set; }
        public bool IsDelConfirmNoSig { get; set; }
        public bool IsDelConfirmAdultSig { get; set; }
        public bool IsDelConfirmDirectSig { get; set; }
        public bool IsDelConfirmIndirectSig { get; set; }
        /// <summary>
        /// IsCOD is separate from CODAmount, so this class accepts a true flag with a null amount,
        /// or an amount with a false flag.
        /// </summary>
        public bool IsCOD { get; set; }
        public string CODType { get; set; }
        public Nullable<decimal> CODAmount { get; set; }
        public Nullable<decimal> CODAmountOrdCurr { get; set; }
        public string CODCurrencyCode { get; set; }
        public bool IsCheckMoneyOrder { get; set; }
        public bool IsAddShippingCharges { get; set; }
        public bool IsElecCOD { get; set; }
        public bool IsDocumentsOnly { get; set; }
        public bool IsResidential { get; set; }
        public string Reference1 { get; set; }
        public string Reference2 { get; set; }
        public string Reference3 { get; set; }
        public string Reference4 { get; set; }
        public string Reference5 { get; set; }
        public string ItemDescription { get; set; }
        public string DescOfGoods { get; set; }
        public string SpecialInstructionsForShipment { get; set; }
        public string SpecialInstructionsForDelivery { get; set; }
        public string MerchandiseDes { get; set; }
        public string AdditionalDocuments { get; set; }
        public string MerchandiseDescForPar { get; set; }
        /// <summary>
        /// Third-party address fields are plain strings with no link to the SLShipFroms or
        /// SLShipToes collections.
        /// </summary>
        public string ThirdPartyCompany { get; set; }
        public string ThirdPartyAddress1 { get; set; }
        public string ThirdPartyAddress2 { get; set; }
        public string ThirdPartyCity { get; set; }
        public string ThirdPartyState { get; set; }
        public string ThirdPartyPostalCode { get; set; }
        public string ThirdPartyCountry { get; set; }
        public string ThirdPartyPhone { get; set; }
        public string ThirdPartyFax { get; set; }
        public bool IsFreight { get; set; }
        public bool IsLTL { get; set; }
        public string LoadId { get; set; }
        public Nullable<int> LTLPieceQuantity { get; set; }
        public string LTLStatus { get; set; }
        public Nullable<int> PalletQty { get; set; }
        public Nullable<int> PieceQty { get; set; }
        public string TruckId { get; set; }
        public string SCAC { get; set; }
        public bool IsAutoPickAndShip { get; set; }
        public bool IsEvlaViaConsolidation { get; set; }
        public string CurrencyCode { get; set; }
        public string OrdCurrency { get; set; }
        public string CarrCurrency { get; set; }
        public string BaseCurrency { get; set; }
        public string CarrierRatingCurrency { get; set; }
        /// <summary>
        /// Exchange rates are nullable decimals. Null means no rate was given, and this class
        /// applies neither rate to any amount.
        /// </summary>
        public Nullable<decimal> GoodsExchRate { get; set; }
        public Nullable<decimal> ChargesExchRate { get; set; }
        public string GLCode { get; set; }
        public bool IsCrossBorderConsolidation { get; set; }
        public string DestinationCountry { get; set; }
        public string EmailLabelTo { get; set; }
        public string EmailReturnMessage { get; set; }
        /// <summary>
        /// ExpirationDate is text, not a DateTime, so assignment does no parsing or range check.
        /// </summary>
        public string ExpirationDate { get; set; }
        public string AceNumber { get; set; }
        public string PackListNotes { get; set; }
        public string PackListNotes2 { get; set; }
        public bool PackListPrint { get; set; }
        public string PackListSubject { get; set; }
        public string ServiceCode { get; set; }
        public string ServiceType { get; set; }
        public string PackagingType { get; set; }
        public bool IsSMSNotify { get; set; }
        public string SMSNumber { get; set; }
        public string SMSMsgText { get; set; }
        public string SMSMsgStatus { get; set; }
        public string TrackingNumber { get; set; }
        public string TrackingUrl { get; set; }
        public string PODUrl { get; set; }
        public string BOLUrl { get; set; }
        public Nullable<System.DateTime> TrkOrgEstDeliveryDate { get; set; }
        public Nullable<int> ExpTranTime { get; set; }
        public Nullable<System.DateTime> TrkQueryDate { get; set; }
        public string TrkStatus { get; set; }
        public Nullable<System.DateTime> TrkPickupDate { get; set; }
        public string TrkCarrierStatus { get; set; }
        public string TrkCurrentLocation { get; set; }
        public Nullable<System.DateTime> TrkSchedDelDate { get; set; }
        public Nullable<System.DateTime> TrkDeliveryDate { get; set; }
        public string TrkCarrierActivity { get; set; }
        public bool TrkIsRecipientSigned { get; set; }
        /// <summary>
        /// The getter returns the stored array reference, so a change to its bytes through either
        /// reference is seen by both holders.
        /// </summary>
        public byte[] TrkRecipientSignature { get; set; }
        public string TrkLatitude { get; set; }
        public string TrkLongitude { get; set; }
        public string EDILabelType { get; set; }
        public bool TrkIsTrackPeriodExpired { get; set; }
        public string ShipmentType { get; set; }
        /// <summary>
        /// Non-nullable int, so a new instance has SiteId 0 until it is set.
        /// </summary>
        public int SiteId { get; set; }
        public Nullable<System.DateTime> TrkUpdEstDeliveryDate { get; set; }
    
        /// <summary>
        /// Navigation collections are virtual, so a subclass can override them. Assigning null
        /// replaces the empty set made in the constructor, and a later Add on that property would
        /// then throw.
        /// </summary>
        public virtual ICollection<SLASN> SLASNs { get; set; }
        public virtual ICollection<SLCShipmentByOrder> SLCShipmentByOrders { get; set; }
        public virtual ICollection<SLShipmentLTLDetail> SLShipmentLTLDetails { get; set; }
        public virtual ICollection<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; }
        public virtual ICollection<SLInternationalDocumentation> SLInternationalDocumentations { get; set; }
        public virtual ICollection<SLInternationalGood> SLInternationalGoods { get; set; }
        public virtual ICollection<SLParcel> SLParcels { get; set; }
        public virtual ICollection<SLShipFrom> SLShipFroms { get; set; }
        public virtual ICollection<SLShipTo> SLShipToes { get; set; }
        public virtual ICollection<SLCShipmentPackage> SLCShipmentPackages { get; set; }
    }
}
