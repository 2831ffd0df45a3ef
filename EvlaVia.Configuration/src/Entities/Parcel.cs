using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    ///  Parcel_In table - unified table and Ship_In table
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Table("Parcel_In")]
    public class Parcel
    {
        /// <summary>
        /// Parcel_In table generated Id
        /// </summary>
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// ShipRequest Id
        /// </summary>
        public long? ShipRequest_Id { get; set; }

        /// <summary>
        /// Is carrier declared value, IsCarrierDV is true will be add carrier declared value option in req
        /// </summary>        
        public bool IsCarrierDV { get; set; }

        /// <summary>
        /// Is carrier declared value string
        /// </summary>
        [StringLength(50)]
        public string IsCarrierDVStr { get; set; }

        /// <summary>
        /// Add DV
        /// </summary>        
        public bool IsAltDV { get; set; }

        /// <summary>
        /// Add DV string
        /// </summary>
        [StringLength(50)]
        public string IsAltDVStr { get; set; }

        /// <summary>
        /// DV amount
        /// </summary>        
        public double? DvAmount { get; set; }

        /// <summary>
        /// DV amount in order currency, the order currency may be adaptive
        /// </summary>        
        public double? DvAmountOrdCurr { get; set; }

        /// <summary>
        /// Is shipper pay DV, IsShipperPayDV is true will be add pay shipper option in shipping request
        /// </summary>        
        public bool IsShipperPayDv { get; set; }

        /// <summary>
        /// Is shipper pay DV string
        /// </summary>
        [StringLength(50)]
        public string IsShipperPayDvStr { get; set; }

        /// <summary>
        /// Additional DV amount
        /// </summary>        
        public double? AltDvAmount { get; set; }

        /// <summary>
        /// Alternate Dvcharge
        /// </summary>        
        public double? AltDvCharge { get; set; }

        /// <summary>
        /// Height, Inch.
        /// </summary>        
        public double? Height { get; set; }

        /// <summary>
        /// Width, Inch.
        /// </summary>        
        public double? Width { get; set; }

        /// <summary>
        /// Length, Inch.
        /// </summary>        
        public double? Length { get; set; }

        /// <summary>
        /// Pieces on pallet, When it the parcel is pallet, this field will be value, normally.
        /// </summary>        
        public int? PiecesOnPallet { get; set; }

        /// <summary>
        /// Actual weight, LB.
        /// </summary>        
        public double? ParActualWeight { get; set; }

        /// <summary>
        /// Rounded weight, LB.
        /// </summary>        
        public double? ParRoundedWeight { get; set; }

        /// <summary>
        /// Dimision weight, LB.
        /// </summary>        
        public double? ParDimWeight { get; set; }

        /// <summary>
        /// Reference 1
        /// </summary>
        [StringLength(50)]
        public string Reference1 { get; set; }

        /// <summary>
        /// Reference 2
        /// </summary>
        [StringLength(500)]
        public string Reference2 { get; set; }

        /// <summary>
        /// Reference 3
        /// </summary>
        [StringLength(50)]
        public string Reference3 { get; set; }

        /// <summary>
        /// Reference 4
        /// </summary>
        [StringLength(50)]
        public string Reference4 { get; set; }

        /// <summary>
        /// Reference 5
        /// </summary>
        [StringLength(50)]
        public string Reference5 { get; set; }

        /// <summary>
        /// Is COD parcel, COD service available for UPS and FedEx only
        /// </summary>        
        public bool IsCod { get; set; }

        /// <summary>
        /// Is COD parcel string
        /// </summary>
        [StringLength(50)]
        public string IsCodStr { get; set; }

        /// <summary>
        /// COD type, Any, Cash, Guaranteed
        /// </summary>
        [StringLength(6)]
        public string CodType { get; set; }

        /// <summary>
        /// COD amount, when the parcel is COD, Please fill value here
        /// </summary>        
        public double? CodAmount { get; set; }

        /// <summary>
        /// COD amount in order currency, the order currency may be adaptive
        /// </summary>        
        public double? CODAmountOrdCurr { get; set; }

        /// <summary>
        /// COD currency code
        /// </summary>
        [StringLength(10)]
        public string CodCurrencyCode { get; set; }

        /// <summary>
        /// Is check money order
        /// </summary>        
        public bool IsCheckMoneyOrder { get; set; }

        /// <summary>
        /// Is check money order string
        /// </summary>
        [StringLength(50)]
        public string IsCheckMoneyOrderStr { get; set; }

        /// <summary>
        /// Is add parcel charges
        /// </summary>        
        public bool IsAddShippingCharges { get; set; }

        /// <summary>
        /// Is add parcel charges string
        /// </summary>
        [StringLength(50)]
        public string IsAddShippingChargesStr { get; set; }

        /// <summary>
        /// Is void
        /// </summary>        
        public bool IsVoid { get; set; }

        /// <summary>
        /// Is void string
        /// </summary>
        [StringLength(50)]
        public string IsVoidStr { get; set; }

        /// <summary>
        /// Reference charge, Number of parcel charge
        /// </summary>        
        public double? ParRefCharge { get; set; }

        /// <summary>
        /// Published charge
        /// </summary>        
        public double? ParPublishedCharge { get; set; }

        /// <summary>
        /// USPS parcel weight, exclude package weight, LB.
        /// </summary>        
        public double? UspsWeight { get; set; }

        /// <summary>
        /// Negotiated rate
        /// </summary>        
        public double? ParNegRatesCharge { get; set; }

        /// <summary>
        /// Is USPD delivery confirmtion
        /// </summary>        
        public bool IsUspsDelConfirmation { get; set; }

        /// <summary>
        /// Is USPD delivery confirmtion string
        /// </summary>
        [StringLength(50)]
        public string IsUspsDelConfirmationStr { get; set; }

        /// <summary>
        /// USPS delivery confirmtion, USPD provide two deliverry confirmtion types, validation includded.
        /// </summary>
        [StringLength(50)]
        public string UspsDelConfirmationType { get; set; }

        /// <summary>
        /// Parcel type
        /// </summary>
        [StringLength(50)]
        public string ParType { get; set; }

        /// <summary>
        /// Postal service tracking ID
        /// </summary>
        [StringLength(50)]
        public string PostalServiceTrackingID { get; set; }

        /// <summary>
        /// Ground NMFC
        /// </summary>
        [StringLength(50)]
        public string GroundNMFC { get; set; }

        /// <summary>
        /// Ground sub
        /// </summary>
        [StringLength(50)]
        public string GroundSub { get; set; }

        /// <summary>
        /// Ground freight class
        /// </summary>
        [StringLength(50)]
        public string GroundFreightClass { get; set; }

        /// <summary>
        /// Parcel total goods charge
        /// </summary>        
        public double? ParTotalGoodsCharge { get; set; }

        /// <summary>
        /// Parcel total goods cost
        /// </summary>        
        public double? ParTotalGoodsCost { get; set; }

        /// <summary>
        /// Parcel total invoice charge
        /// </summary>        
        public double? ParTotalInvoiceCharge { get; set; }

        /// <summary>
        /// Adjustment parcel total goods charge
        /// </summary>        
        public double? ParAdjTotalGoodsCharge { get; set; }

        /// <summary>
        /// Adjustment parcel total invoice charge
        /// </summary>        
        public double? ParAdjTotalInvoiceCharge { get; set; }

        /// <summary>
        /// Is delivery confirm signature required
        /// </summary>        
        public bool IsDelConfirmSig { get; set; }

        /// <summary>
        /// Is delivery confirm signature required string
        /// </summary>
        [StringLength(50)]
        public string IsDelConfirmSigStr { get; set; }

        /// <summary>
        /// Is delivery confirm without signature required
        /// </summary>        
        public bool IsDelConfirmNoSig { get; set; }

        /// <summary>
        /// Is delivery confirm without signature required string
        /// </summary>
        [StringLength(50)]
        public string IsDelConfirmNoSigStr { get; set; }

        /// <summary>
        /// Is delivery confirm adult signature required
        /// </summary>        
        public bool IsDelConfirmAdultSig { get; set; }

        /// <summary>
        /// Is delivery confirm adult signature required string
        /// </summary>
        [StringLength(50)]
        public string IsDelConfirmAdultSigStr { get; set; }

        /// <summary>
        /// Delivery confirm direct signature
        /// </summary>        
        public bool IsDelConfirmDirectSig { get; set; }

        /// <summary>
        /// Delivery confirm direct signature string
        /// </summary>
        [StringLength(50)]
        public string IsDelConfirmDirectSigStr { get; set; }

        /// <summary>
        /// Delivery confirm indirect signauure
        /// </summary>        
        public bool IsDelConfirmIndirectSig { get; set; }

        /// <summary>
        /// Delivery confirm indirect signauure string
        /// </summary>
        [StringLength(50)]
        public string IsDelConfirmIndirectSigStr { get; set; }

        /// <summary>
        /// Bill of lading
        /// </summary>
        [StringLength(500)]
        public string BOL { get; set; }

        /// <summary>
        /// Tracking number, shipper may be handle it in ERP system, EvlaVia will be carry here when import
        /// </summary>
        [StringLength(500)]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// Pick and ship
        /// </summary>        
        public bool IsAutoPickAndShip { get; set; }

        /// <summary>
        /// Is shipper release enabled,
        /// Shippers can use the SHR (SHR=Y) flag to instruct carriers to transport a shipment untendered for transportation. 
        /// Depending on the carrier the shipper may be held liable for the shipment and its contents.
        /// </summary>        
        public bool IsShipperRelease { get; set; }

        /// <summary>
        /// Is shipper release enabled string
        /// </summary>
        [StringLength(50)]
        public string IsShipperReleaseStr { get; set; }

        /// <summary>
        /// Add handing charges
        /// </summary>        
        public bool IsAddHandlingCharges { get; set; }

        /// <summary>
        /// Add handing charges string
        /// </summary>
        [StringLength(50)]
        public string IsAddHandlingChargesStr { get; set; }

        /// <summary>
        /// ERP package Id
        /// </summary>
        [StringLength(50)]
        public string ERPPackageId { get; set; }

        /// <summary>
        /// ERP shipment Id
        /// </summary>
        [StringLength(20)]
        public string ERPShipmentId { get; set; }
        public string State { get; set; }
    }
}
