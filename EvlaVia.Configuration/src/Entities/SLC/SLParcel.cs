/*
 * Holds one parcel's data as plain auto-properties: declared value, COD, dimensions and weights,
 * charges, delivery-confirmation options, reference fields, carrier identifiers and ERP links.
 * Each parcel points back to its owning shipment record twice, by the key in
 * SLCShipmentInformation_Id and by the SLCShipmentInformation reference, and nothing in the class
 * keeps those two in step. Many flags appear twice, as a bool and as a string, and these pairs are
 * independent, so setting one never updates the other.
 */
namespace EvlaVia.Configuration.Entities.SLC
{
    public class SLParcel
    {
        public int Id { get; set; }

        /// <summary>
        /// Key of the owning shipment record. It is a long, while the parcel's own Id is an int.
        /// </summary>
        public long SLCShipmentInformation_Id { get; set; }

        public bool IsCarrierDV { get; set; }

        /// <summary>
        /// String twin of IsCarrierDV. It is set separately and can stay null while the bool
        /// defaults to false.
        /// </summary>
        public string IsCarrierDVStr { get; set; }

        public bool IsAltDV { get; set; }

        public string IsAltDVStr { get; set; }

        /// <summary>
        /// Null means no amount was given, which is not the same as 0. The same holds for every
        /// nullable charge, weight and dimension below.
        /// </summary>
        public double? DvAmount { get; set; }

        public double? DvAmountOrdCurr { get; set; }

        public bool IsShipperPayDv { get; set; }

        public string IsShipperPayDvStr { get; set; }

        public double? AltDvAmount { get; set; }

        public double? AltDvCharge { get; set; }

        public double? Height { get; set; }

        public double? Width { get; set; }

        public double? Length { get; set; }

        public int? PiecesOnPallet { get; set; }

        /// <summary>
        /// The actual, rounded and dim weights are stored side by side, and none of them is
        /// computed from the others in this class.
        /// </summary>
        public double? ParActualWeight { get; set; }

        public double? ParRoundedWeight { get; set; }

        public double? ParDimWeight { get; set; }

        /// <summary>
        /// Five free-text reference slots, with no length or content checks here.
        /// </summary>
        public string Reference1 { get; set; }

        public string Reference2 { get; set; }

        public string Reference3 { get; set; }

        public string Reference4 { get; set; }

        public string Reference5 { get; set; }

        public bool IsCod { get; set; }

        public string IsCodStr { get; set; }

        public string CodType { get; set; }

        public double? CodAmount { get; set; }

        public double? CODAmountOrdCurr { get; set; }

        public string CodCurrencyCode { get; set; }

        public bool IsCheckMoneyOrder { get; set; }

        public string IsCheckMoneyOrderStr { get; set; }

        public bool IsAddShippingCharges { get; set; }

        public string IsAddShippingChargesStr { get; set; }

        /// <summary>
        /// Setting this flag changes no other field, so charges and tracking data stay as they
        /// were.
        /// </summary>
        public bool IsVoid { get; set; }

        public string IsVoidStr { get; set; }

        public double? ParRefCharge { get; set; }

        public double? ParPublishedCharge { get; set; }

        public double? UspsWeight { get; set; }

        public double? ParNegRatesCharge { get; set; }

        public bool IsUspsDelConfirmation { get; set; }

        public string IsUspsDelConfirmationStr { get; set; }

        public string UspsDelConfirmationType { get; set; }

        public string ParType { get; set; }

        public string PostalServiceTrackingID { get; set; }

        public string GroundNMFC { get; set; }

        public string GroundSub { get; set; }

        public string GroundFreightClass { get; set; }

        public double? ParTotalGoodsCharge { get; set; }

        public double? ParTotalGoodsCost { get; set; }

        public double? ParTotalInvoiceCharge { get; set; }

        public double? ParAdjTotalGoodsCharge { get; set; }

        public double? ParAdjTotalInvoiceCharge { get; set; }

        public bool IsDelConfirmSig { get; set; }

        public string IsDelConfirmSigStr { get; set; }

        public bool IsDelConfirmNoSig { get; set; }

        public string IsDelConfirmNoSigStr { get; set; }

        public bool IsDelConfirmAdultSig { get; set; }

        public string IsDelConfirmAdultSigStr { get; set; }

        public bool IsDelConfirmDirectSig { get; set; }

        public string IsDelConfirmDirectSigStr { get; set; }

        public bool IsDelConfirmIndirectSig { get; set; }

        public string IsDelConfirmIndirectSigStr { get; set; }

        public string BOL { get; set; }

        public string TrackingNumber { get; set; }


        /// <summary>
        /// Free text, with no fixed set of allowed values enforced by this class.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Unlike most flags in this class, this one has no string twin.
        /// </summary>
        public bool IsAutoPickAndShip { get; set; }

        public bool IsShipperRelease { get; set; }

        public string IsShipperReleaseStr { get; set; }

        public bool IsAddHandlingCharges { get; set; }

        public string IsAddHandlingChargesStr { get; set; }

        public string ERPPackageId { get; set; }

        public string ERPShipmentId { get; set; }

        //Mostrar las Relaciones
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
    }
}
