/*
 * Defines the entity that Entity Framework maps to the SLCShipmentInformation table. Each row
 * holds one shipment: its identifiers, carrier and service, charges and currencies, delivery and
 * COD options, third-party billing address, freight details, pack details and tracking results.
 * Ten child collections link back to it through their own SLCShipmentInformation navigation. Data
 * annotations shape the schema and validation: StringLength caps text columns and is checked when
 * the context validates on save, Column(TypeName) fixes date and binary column types, and nullable
 * value types become nullable columns while plain bool, int and long become required ones. The
 * class holds no logic; callers fill its properties and hand it to a DbContext.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities
{
    
    /// <summary>
    /// The table name is fixed here, so renaming the class does not rename the table, and editing
    /// this string points the entity at a different table.
    /// </summary>
    [Table("SLCShipmentInformation")]
    public class SLCShipmentInformation
    {
        /// <summary>
        /// Marked as the key. Under EF6 conventions a long key with no DatabaseGenerated attribute
        /// is an identity column, so a new entity can be added with Id 0 and gets its value from
        /// the database when saved.
        /// </summary>
        [Key]
        public long Id { get; set; }
        /// <summary>
        /// Not nullable, so every row carries a value, and an unset property is saved as 0 rather
        /// than null. No navigation or ForeignKey attribute in this class ties it to another
        /// entity.
        /// </summary>
        public long ShipRequest_Id { get; set; }
        [StringLength(50)]
        public string ParentOrderId { get; set; }
        /// <summary>
        /// The explicit datetime type applies to this date and to the Trk dates marked the same
        /// way. PackInitDate further down has no such attribute and gets the provider's default
        /// mapping instead.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime? ShipDate { get; set; }
        [StringLength(200)]
        public string CarrierName { get; set; }
        [StringLength(200)]
        public string CarrierServiceName { get; set; }
        [StringLength(30)]
        public string MasterTrackingNumber { get; set; }
        [StringLength(30)]
        public string ProNumber { get; set; }
        [StringLength(30)]
        public string BolNumber { get; set; }
        /// <summary>
        /// One character is the whole allowed length. A two-character value is rejected by
        /// validation on save rather than cut to fit.
        /// </summary>
        [StringLength(1)]
        public string RecordStatus { get; set; }
        /// <summary>
        /// Plain bool flags like this one map to required columns and start as false on a new
        /// instance, so a flag never set is stored as false, not as unknown.
        /// </summary>
        public bool IsVoidIndicator { get; set; }
        /// <summary>
        /// Nullable numbers such as this count and the weight below keep "not supplied" apart from
        /// zero: null is stored as a database null, while 0 is a real value.
        /// </summary>
        public int? NumberOfParcels { get; set; }
        public decimal? Weight { get; set; }
        [StringLength(50)]
        public string Warehouse { get; set; }
        [StringLength(20)]
        public string StationId { get; set; }
        /// <summary>
        /// Five parallel email slots share the same 500-character limit. Each is checked on its
        /// own, so the cap applies per field, not to the five combined.
        /// </summary>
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
        /// <summary>
        /// Ten generic slots with no fixed meaning in this class. The HtmlContent slots below allow
        /// 4000 characters each, eight times the 500 allowed here.
        /// </summary>
        [StringLength(500)]
        public string Custom1 { get; set; }
        [StringLength(500)]
        public string Custom2 { get; set; }
        [StringLength(500)]
        public string Custom3 { get; set; }
        [StringLength(500)]
        public string Custom4 { get; set; }
        [StringLength(500)]
        public string Custom5 { get; set; }
        [StringLength(500)]
        public string Custom6 { get; set; }
        [StringLength(500)]
        public string Custom7 { get; set; }
        [StringLength(500)]
        public string Custom8 { get; set; }
        [StringLength(500)]
        public string Custom9 { get; set; }
        [StringLength(500)]
        public string Custom10 { get; set; }
        [StringLength(4000)]
        public string HtmlContent1 { get; set; }
        [StringLength(4000)]
        public string HtmlContent2 { get; set; }
        [StringLength(4000)]
        public string HtmlContent3 { get; set; }
        [StringLength(4000)]
        public string HtmlContent4 { get; set; }
        [StringLength(4000)]
        public string HtmlContent5 { get; set; }
        [StringLength(4000)]
        public string HtmlContent6 { get; set; }
        [StringLength(4000)]
        public string HtmlContent7 { get; set; }
        [StringLength(4000)]
        public string HtmlContent8 { get; set; }
        [StringLength(4000)]
        public string HtmlContent9 { get; set; }
        [StringLength(4000)]
        public string HtmlContent10 { get; set; }
        /// <summary>
        /// Charges and costs are decimal? with no precision or scale declared in this class. Null
        /// marks an amount that was not supplied, which is different from a zero charge.
        /// </summary>
        public decimal? ShipmentAndHandlingPublishedCharge { get; set; }
        public decimal? ShipmentAndHandlingNegotiatedCharge { get; set; }
        public decimal? ShipmentPublishedCharge { get; set; }
        public decimal? ShipmentNegotiatedCharge { get; set; }
        public decimal? ErpFreightCharge { get; set; }
        public decimal? ErpFreightCost { get; set; }
        public bool IsFreeFreight { get; set; }
        [StringLength(50)]
        public string CarrierShipmentWeightUom { get; set; }
        [StringLength(50)]
        public string ShipmentWeightUom { get; set; }
        /// <summary>
        /// The rounded weight is an int? while the actual and dimensional weights are decimal?. The
        /// rounded field can hold only whole numbers such as 12 or 13, whereas ShipActualWeight can
        /// keep a value like 12.4.
        /// </summary>
        public int? ShipRoundedWeight { get; set; }
        public decimal? ShipActualWeight { get; set; }
        public decimal? ShipDimWeight { get; set; }
        public bool IsMultiOrder { get; set; }
        /// <summary>
        /// The multi-order fields allow 1000 characters, against 50 for ParentOrderId and the
        /// parent PO fields. Nothing in the entity enforces any format inside that text.
        /// </summary>
        [StringLength(1000)]
        public string MultiOrderId { get; set; }
        [StringLength(1000)]
        public string MultiPoNumber1 { get; set; }
        [StringLength(1000)]
        public string MultiPoNumber2 { get; set; }
        [StringLength(50)]
        public string ParentPoNumber1 { get; set; }
        [StringLength(50)]
        public string ParentPoNumber2 { get; set; }
        [StringLength(50)]
        public string ParentCustomerNumber { get; set; }
        /// <summary>
        /// Capped at three characters, while CurrencyCode, OrdCurrency and CarrCurrency allow 50
        /// and BaseCurrency and CarrierRatingCurrency allow 5. A four-character value passes in
        /// BaseCurrency but fails here.
        /// </summary>
        [StringLength(3)]
        public string ShipmentCurrency { get; set; }
        public decimal? ShipTotalGoodsCharge { get; set; }
        public decimal? ShipTotalGoodsCost { get; set; }
        public decimal? ShipTotalInvoiceCharge { get; set; }
        public decimal? ShipAdjTotalGoodsCharge { get; set; }
        public decimal? ShipAdjTotalInvoiceCharge { get; set; }
        [StringLength(20)]
        public string ShipperAccount { get; set; }
        [StringLength(50)]
        public string ShipperProfile { get; set; }
        [StringLength(50)]
        public string FreightPayTerms { get; set; }
        [StringLength(50)]
        public string CarrierFreightPayTerms { get; set; }
        [StringLength(20)]
        public string FreightPayAccount { get; set; }
        [StringLength(20)]
        public string FreightPayOption { get; set; }
        [StringLength(20)]
        public string BillDutyTaxTo { get; set; }
        /// <summary>
        /// Capped at one character, while BillDutyTaxTo allows 20. Copying a longer BillDutyTaxTo
        /// value straight into this field fails validation on save.
        /// </summary>
        [StringLength(1)]
        public string CarrierBillDutyTaxTo { get; set; }
        public bool IsSplitDutyTaxTo { get; set; }
        public bool IsHandlingCharge { get; set; }
        [StringLength(20)]
        public string HandlingChargeType { get; set; }
        public decimal? HandlingChargeFlatRate { get; set; }
        public decimal? HandlingChargePercentage { get; set; }
        public bool IsCarrierDv { get; set; }
        public decimal? DvAmount { get; set; }
        public decimal? DvAmountOrdCurr { get; set; }
        public decimal? InsuredValueCharge { get; set; }
        public bool IsShipperPayDv { get; set; }
        public bool IsAltDv { get; set; }
        public decimal? AltDvAmount { get; set; }
        public decimal? AltDvCharge { get; set; }
        public bool IsReturnService { get; set; }
        [StringLength(50)]
        public string ReturnServiceType { get; set; }
        [StringLength(50)]
        public string ReturnServiceMerchDesc { get; set; }
        public bool IsSaturdayDel { get; set; }
        public bool IsSaturdayPickup { get; set; }
        public bool IsSundayDel { get; set; }
        public bool IsSundayPickup { get; set; }
        [StringLength(40)]
        public string DelConfirmationOption { get; set; }
        public bool IsDelConfirmSig { get; set; }
        public bool IsDelConfirmNoSig { get; set; }
        public bool IsDelConfirmAdultSig { get; set; }
        public bool IsDelConfirmDirectSig { get; set; }
        public bool IsDelConfirmIndirectSig { get; set; }
        /// <summary>
        /// The COD amounts and the currency code are all optional. IsCOD set to true with no
        /// CODAmount can therefore be stored, because nothing in the entity ties the flag to the
        /// amounts.
        /// </summary>
        public bool IsCOD { get; set; }
        [StringLength(6)]
        public string CODType { get; set; }
        public decimal? CODAmount { get; set; }
        public decimal? CODAmountOrdCurr { get; set; }
        [StringLength(50)]
        public string CODCurrencyCode { get; set; }
        public bool IsCheckMoneyOrder { get; set; }
        public bool IsAddShippingCharges { get; set; }
        public bool IsElecCOD { get; set; }
        public bool IsDocumentsOnly { get; set; }
        public bool IsResidential { get; set; }
        /// <summary>
        /// Five reference slots of 255 characters each, validated one by one like the email slots.
        /// </summary>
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
        [StringLength(500)]
        public string ItemDescription { get; set; }
        [StringLength(500)]
        public string DescOfGoods { get; set; }
        [StringLength(500)]
        public string SpecialInstructionsForShipment { get; set; }
        [StringLength(500)]
        public string SpecialInstructionsForDelivery { get; set; }
        [StringLength(500)]
        public string MerchandiseDes { get; set; }
        [StringLength(500)]
        public string AdditionalDocuments { get; set; }
        [StringLength(500)]
        public string MerchandiseDescForPar { get; set; }
        /// <summary>
        /// The third-party address lines, city, state, postal code and country each allow 500
        /// characters. Phone and fax are held to 100.
        /// </summary>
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
        [StringLength(100)]
        public string ThirdPartyPhone { get; set; }
        [StringLength(100)]
        public string ThirdPartyFax { get; set; }
        public bool IsFreight { get; set; }
        public bool IsLTL { get; set; }
        [StringLength(50)]
        public string LoadId { get; set; }
        /// <summary>
        /// Piece and pallet counts are nullable ints, so a freight shipment can be saved with any
        /// of them left unknown.
        /// </summary>
        public int? LTLPieceQuantity { get; set; }
        [StringLength(50)]
        public string LTLStatus { get; set; }
        public int? PalletQty { get; set; }
        public int? PieceQty { get; set; }
        [StringLength(50)]
        public string TruckId { get; set; }
        [StringLength(50)]
        public string SCAC { get; set; }
        public bool IsAutoPickAndShip { get; set; }
        public bool IsEvlaViaConsolidation { get; set; }
        [StringLength(50)]
        public string CurrencyCode { get; set; }
        [StringLength(50)]
        public string OrdCurrency { get; set; }
        [StringLength(50)]
        public string CarrCurrency { get; set; }
        [StringLength(5)]
        public string BaseCurrency { get; set; }
        [StringLength(5)]
        public string CarrierRatingCurrency { get; set; }
        /// <summary>
        /// Exchange rates are nullable decimals. Null means no rate was recorded, which is
        /// different from a rate of zero.
        /// </summary>
        public decimal? GoodsExchRate { get; set; }
        public decimal? ChargesExchRate { get; set; }
        [StringLength(50)]
        public string GLCode { get; set; }
        public bool IsCrossBorderConsolidation { get; set; }
        [StringLength(100)]
        public string DestinationCountry { get; set; }
        [StringLength(500)]
        public string EmailLabelTo { get; set; }
        [StringLength(500)]
        public string EmailReturnMessage { get; set; }
        /// <summary>
        /// Held as text of up to 50 characters, not as a DateTime. The database does not check that
        /// it holds a date, and any ordering on it is by string.
        /// </summary>
        [StringLength(50)]
        public string ExpirationDate { get; set; }
        [StringLength(50)]
        public string AceNumber { get; set; }
        [StringLength(500)]
        public string PackListNotes { get; set; }
        [StringLength(500)]
        public string PackListNotes2 { get; set; }
        public bool PackListPrint { get; set; }
        [StringLength(100)]
        public string PackListSubject { get; set; }
        [StringLength(50)]
        public string ServiceCode { get; set; }
        [StringLength(50)]
        public string ServiceType { get; set; }
        [StringLength(50)]
        public string PackagingType { get; set; }
        public bool IsSMSNotify { get; set; }
        [StringLength(50)]
        public string SMSNumber { get; set; }
        [StringLength(500)]
        public string SMSMsgText { get; set; }
        [StringLength(50)]
        public string SMSMsgStatus { get; set; }
        /// <summary>
        /// The tracking number has the same 30-character cap as MasterTrackingNumber, ProNumber and
        /// BolNumber, while the URL fields below allow 500.
        /// </summary>
        [StringLength(30)]
        public string TrackingNumber { get; set; }
        [StringLength(500)]
        public string TrackingUrl { get; set; }
        [StringLength(500)]
        public string PODUrl { get; set; }
        [StringLength(500)]
        public string BOLUrl { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? TrkOrgEstDeliveryDate { get; set; }
        /// <summary>
        /// Stored as a nullable int with no unit in the type; null means no transit time was
        /// recorded.
        /// </summary>
        public int? ExpTranTime { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? TrkQueryDate { get; set; }
        [StringLength(500)]
        public string TrkStatus { get; set; }
        [StringLength(500)]
        public string TrkCarrierStatus { get; set; }
        [StringLength(500)]
        public string TrkCurrentLocation { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? TrkSchedDelDate { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? TrkDeliveryDate { get; set; }
        [StringLength(500)]
        public string TrkCarrierActivity { get; set; }
        public bool TrkIsRecipientSigned { get; set; }
        /// <summary>
        /// A byte array in a column typed image, so the signature bytes sit whole in the row. Null
        /// means no signature bytes were stored, whatever TrkIsRecipientSigned says.
        /// </summary>
        [Column(TypeName = "image")]
        public byte[] TrkRecipientSignature { get; set; }
        [StringLength(50)]
        public string TrkLatitude { get; set; }
        [StringLength(50)]
        public string TrkLongitude { get; set; }
        [StringLength(50)]
        public string EDILabelType { get; set; }
        public bool TrkIsTrackPeriodExpired { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? TrkPickupDate { get; set; }
        [StringLength(10)]
        public string ShipmentType { get; set; }
        [Column(TypeName = "datetime")]
        public DateTime? TrkUpdEstDeliveryDate { get; set; }
        /// <summary>
        /// Required and starts as 0 on a new instance, so an entity saved without setting it is
        /// stored with 0.
        /// </summary>
        public long SiteId { get; set; }
        /// <summary>
        /// PackInitDate and PackUserId are nullable, so a shipment that was never packed can leave
        /// both null.
        /// </summary>
        public DateTime? PackInitDate { get; set; }
        public int? PackUserId { get; set; }
        /// <summary>
        /// Has no StringLength, so this column is unbounded and is not length-checked on save,
        /// unlike the other text fields.
        /// </summary>
        public string PackUsername { get; set; }
        /// <summary>
        /// InverseProperty names the SLCShipmentInformation navigation on SLASN that pairs with
        /// this collection. EF then treats the two as ends of one relationship instead of inferring
        /// a second one. The same pairing repeats for each collection below.
        /// </summary>
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLASN> SLASNs { get; set; } = new List<SLASN>();
        /// <summary>
        /// Each collection starts as an empty List, so code can add children to a newly built
        /// entity without a null check. Being virtual lets EF swap in its own collection for lazy
        /// loading when proxies are enabled.
        /// </summary>
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLCShipmentByOrder> SLCShipmentByOrders { get; set; } = new List<SLCShipmentByOrder>();
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; } = new List<SLCShipmentPackageContent>();
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLCShipmentPackage> SLCShipmentPackages { get; set; } = new List<SLCShipmentPackage>();
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLInternationalDocumentation> SLInternationalDocumentations { get; set; } = new List<SLInternationalDocumentation>();
        /// <summary>
        /// Goods and documentation rows for international shipments hang off the shipment the same
        /// way as packages and parcels. Saving a child added to one of these collections links it
        /// to this shipment through its paired navigation.
        /// </summary>
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLInternationalGood> SLInternationalGoods { get; set; } = new List<SLInternationalGood>();
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLParcel> SLParcels { get; set; } = new List<SLParcel>();
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLShipFrom> SLShipFroms { get; set; } = new List<SLShipFrom>();
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLShipTo> SLShipTos { get; set; } = new List<SLShipTo>();
        /// <summary>
        /// The last collection follows the same InverseProperty pairing and empty-List start, so
        /// LTL detail rows can be added before the shipment itself is saved.
        /// </summary>
        [InverseProperty("SLCShipmentInformation")]
        public virtual ICollection<SLShipmentLTLDetail> SLShipmentLTLDetails { get; set; } = new List<SLShipmentLTLDetail>();
    }
} 
