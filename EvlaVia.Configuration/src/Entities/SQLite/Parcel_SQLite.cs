using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Parcel")]
    public class Parcel_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        public bool IsCarrierDV { get; set; }
        [MaxLength(50)]
        public string IsCarrierDVStr { get; set; }
        public bool IsAltDV { get; set; }
        [MaxLength(50)]
        public string IsAltDVStr { get; set; }
        public double? DvAmount { get; set; }
        public double? DvAmountOrdCurr { get; set; }
        public bool IsShipperPayDv { get; set; }
        [MaxLength(50)]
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
        [MaxLength(50)]
        public string Reference1 { get; set; }
        [MaxLength(500)]
        public string Reference2 { get; set; }
        [MaxLength(50)]
        public string Reference3 { get; set; }
        [MaxLength(50)]
        public string Reference4 { get; set; }
        [MaxLength(50)]
        public string Reference5 { get; set; }
        public bool IsCod { get; set; }
        [MaxLength(50)]
        public string IsCodStr { get; set; }
        [MaxLength(6)]
        public string CodType { get; set; }
        public double? CodAmount { get; set; }
        public double? CODAmountOrdCurr { get; set; }
        [MaxLength(10)]
        public string CodCurrencyCode { get; set; }
        public bool IsCheckMoneyOrder { get; set; }
        [MaxLength(50)]
        public string IsCheckMoneyOrderStr { get; set; }
        public bool IsAddShippingCharges { get; set; }
        [MaxLength(50)]
        public string IsAddShippingChargesStr { get; set; }
        public bool IsVoid { get; set; }
        [MaxLength(50)]
        public string IsVoidStr { get; set; }
        public double? ParRefCharge { get; set; }
        public double? ParPublishedCharge { get; set; }
        public double? UspsWeight { get; set; }
        public double? ParNegRatesCharge { get; set; }
        public bool IsUspsDelConfirmation { get; set; }
        [MaxLength(50)]
        public string IsUspsDelConfirmationStr { get; set; }
        [MaxLength(50)]
        public string UspsDelConfirmationType { get; set; }
        [MaxLength(50)]
        public string ParType { get; set; }
        [MaxLength(50)]
        public string PostalServiceTrackingID { get; set; }
        [MaxLength(50)]
        public string GroundNMFC { get; set; }
        [MaxLength(50)]
        public string GroundSub { get; set; }
        [MaxLength(50)]
        public string GroundFreightClass { get; set; }
        public double? ParTotalGoodsCharge { get; set; }
        public double? ParTotalGoodsCost { get; set; }
        public double? ParTotalInvoiceCharge { get; set; }
        public double? ParAdjTotalGoodsCharge { get; set; }
        public double? ParAdjTotalInvoiceCharge { get; set; }
        public bool IsDelConfirmSig { get; set; }
        [MaxLength(50)]
        public string IsDelConfirmSigStr { get; set; }
        public bool IsDelConfirmNoSig { get; set; }
        [MaxLength(50)]
        public string IsDelConfirmNoSigStr { get; set; }
        public bool IsDelConfirmAdultSig { get; set; }
        [MaxLength(50)]
        public string IsDelConfirmAdultSigStr { get; set; }
        public bool IsDelConfirmDirectSig { get; set; }
        [MaxLength(50)]
        public string IsDelConfirmDirectSigStr { get; set; }
        public bool IsDelConfirmIndirectSig { get; set; }
        [MaxLength(50)]
        public string IsDelConfirmIndirectSigStr { get; set; }
        [MaxLength(500)]
        public string BOL { get; set; }
        [MaxLength(500)]
        public string TrackingNumber { get; set; }
        public bool IsAutoPickAndShip { get; set; }
        public bool IsShipperRelease { get; set; }
        [MaxLength(50)]
        public string IsShipperReleaseStr { get; set; }
        public bool IsAddHandlingCharges { get; set; }
        [MaxLength(50)]
        public string IsAddHandlingChargesStr { get; set; }
        [MaxLength(50)]
        public string ERPPackageId { get; set; }
        [MaxLength(20)]
        public string ERPShipmentId { get; set; }
        public string State { get; set; }
    }
}
