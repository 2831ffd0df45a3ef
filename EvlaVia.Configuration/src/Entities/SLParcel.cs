/*
 * Maps one parcel row tied to a shipment, with declared value, COD, delivery-confirmation, charge
 * and freight columns. Most yes/no facts appear twice: as a bool and as a string column with the
 * same name plus Str. Nothing in the class keeps each pair in step, so code that writes one must
 * write the other. Money, weight and size values use double? here, where SLCShipmentPackage uses
 * decimal?, so copying between the two needs a conversion and can lose exactness.
 */
using Newtonsoft.Json;
using EvlaVia.Configuration.Entities;
using SQLite.CodeFirst;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    [Table("SLParcel")]
    public class SLParcel
    {

        [Key]
        public int Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        /// <summary>
        /// Non-nullable long, so EF treats the link to SLCShipmentInformation as required: a parcel
        /// cannot be saved without one, while ShipRequest_Id stays optional.
        /// </summary>
        public long SLCShipmentInformation_Id { get; set; }
        public bool IsCarrierDV { get; set; }
        [StringLength(50)]
        public string IsCarrierDVStr { get; set; }
        public bool IsAltDV { get; set; }
        [StringLength(50)]
        public string IsAltDVStr { get; set; }
        /// <summary>
        /// Double rather than decimal, so sums of charges can pick up binary rounding; for example
        /// 0.1 + 0.2 gives 0.30000000000000004.
        /// </summary>
        public double? DvAmount { get; set; }
        public double? DvAmountOrdCurr { get; set; }
        public bool IsShipperPayDv { get; set; }
        [StringLength(50)]
        public string IsShipperPayDvStr { get; set; }
        public double? AltDvAmount { get; set; }
        public double? AltDvCharge { get; set; }
        public double? Height { get; set; }
        public double? Width { get; set; }
        public double? Length { get; set; }
        public int? PiecesOnPallet { get; set; }
        public double? ParActualWeight { get; set; }
        public double? ParRoundedWeight { get; set; }
        public double? ParDimWeight { get; set; }
        [StringLength(50)]
        public string Reference1 { get; set; }
        [StringLength(500)]
        public string Reference2 { get; set; }
        [StringLength(50)]
        public string Reference3 { get; set; }
        [StringLength(50)]
        public string Reference4 { get; set; }
        [StringLength(50)]
        public string Reference5 { get; set; }
        public bool IsCod { get; set; }
        [StringLength(50)]
        public string IsCodStr { get; set; }
        [StringLength(6)]
        public string CodType { get; set; }
        public double? CodAmount { get; set; }
        public double? CODAmountOrdCurr { get; set; }
        /// <summary>
        /// Ten characters here against fifty in SLCShipmentPackage, so a value copied across must
        /// fit the shorter limit.
        /// </summary>
        [StringLength(10)]
        public string CodCurrencyCode { get; set; }
        public bool IsCheckMoneyOrder { get; set; }
        [StringLength(50)]
        public string IsCheckMoneyOrderStr { get; set; }
        public bool IsAddShippingCharges { get; set; }
        [StringLength(50)]
        public string IsAddShippingChargesStr { get; set; }
        /// <summary>
        /// The void state lives only on the parcel; SLCShipmentPackage has no matching column.
        /// </summary>
        public bool IsVoid { get; set; }
        [StringLength(50)]
        public string IsVoidStr { get; set; }
        public double? ParRefCharge { get; set; }
        public double? ParPublishedCharge { get; set; }
        public double? UspsWeight { get; set; }
        public double? ParNegRatesCharge { get; set; }
        public bool IsUspsDelConfirmation { get; set; }
        [StringLength(50)]
        public string IsUspsDelConfirmationStr { get; set; }
        [StringLength(50)]
        public string UspsDelConfirmationType { get; set; }
        [StringLength(50)]
        public string ParType { get; set; }
        [StringLength(50)]
        public string PostalServiceTrackingID { get; set; }
        [StringLength(50)]
        public string GroundNMFC { get; set; }
        [StringLength(50)]
        public string GroundSub { get; set; }
        [StringLength(50)]
        public string GroundFreightClass { get; set; }
        public double? ParTotalGoodsCharge { get; set; }
        public double? ParTotalGoodsCost { get; set; }
        public double? ParTotalInvoiceCharge { get; set; }
        public double? ParAdjTotalGoodsCharge { get; set; }
        public double? ParAdjTotalInvoiceCharge { get; set; }
        /// <summary>
        /// Five separate delivery-confirmation flags, each with its own Str twin; nothing in the
        /// class stops more than one of them being true.
        /// </summary>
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
        /// <summary>
        /// 500 characters here against 30 on SLCShipmentPackage.BOL.
        /// </summary>
        [StringLength(500)]
        public string BOL { get; set; }
        [StringLength(500)]
        public string TrackingNumber { get; set; }
        [StringLength(100)]
        public string State { get; set; }
        /// <summary>
        /// Unlike the flags around it, IsAutoPickAndShip has no Str twin.
        /// </summary>
        public bool IsAutoPickAndShip { get; set; }
        public bool IsShipperRelease { get; set; }
        [StringLength(50)]
        public string IsShipperReleaseStr { get; set; }
        public bool IsAddHandlingCharges { get; set; }
        [StringLength(50)]
        public string IsAddHandlingChargesStr { get; set; }
        [StringLength(50)]
        public string ERPPackageId { get; set; }
        [StringLength(20)]
        public string ERPShipmentId { get; set; }

        /// <summary>
        /// The shipment collects parcels through SLParcels; ignoring this side keeps a serialized
        /// parcel from pulling in its shipment, which would list the parcel again.
        /// </summary>
        [ForeignKey("SLCShipmentInformation_Id")]
        [InverseProperty("SLParcels")]
        [ScriptIgnore] // will be ignored when the containing class is serialized
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
    }
}
