/*
 * Describes one package of a shipment with settable properties and three links. An optional parent
 * shipment is reached through SLCShipmentInformation_Id, and an optional parent package through
 * SLCShipmentPackage_Id. The package's content lines are held in SLCShipmentPackageContents, and
 * the constructor gives both collections empty HashSets so children can be added at once.
 */
namespace EvlaVia.Configuration.Entities.SLC
{
    using System;
    using System.Collections.Generic;
    
    public class SLCShipmentPackage
    {
        public SLCShipmentPackage()
        {
            // Both collections start empty, not null. The class does not override Equals or
            // GetHashCode, so these sets tell items apart by reference only.
            this.SLCShipmentPackage1 = new HashSet<SLCShipmentPackage>();
            this.SLCShipmentPackageContents = new HashSet<SLCShipmentPackageContent>();
        }
    
        /// <summary>
        /// Int key, unlike the long Id of SLCShipmentInformation;
        /// SLCShipmentPackageContent.SLCShipmentPackage_Id is an int to match it.
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Nullable long matching SLCShipmentInformation.Id, so a package can exist with no
        /// shipment key (null).
        /// </summary>
        public Nullable<long> SLCShipmentInformation_Id { get; set; }
        public string UCCId { get; set; }
        public string ShipmentId { get; set; }
        public Nullable<int> PackageId { get; set; }
        public string TrackingNumber { get; set; }
        public string SecondaryTrackingNumber { get; set; }
        public Nullable<decimal> InsuredValue { get; set; }
        /// <summary>
        /// Weight and the Length, Width and Height dimensions are nullable decimals; this class has
        /// no unit field for them.
        /// </summary>
        public Nullable<decimal> Weight { get; set; }
        public Nullable<decimal> Length { get; set; }
        public Nullable<decimal> Width { get; set; }
        public Nullable<decimal> Height { get; set; }
        public string CaseNumber { get; set; }
        public Nullable<int> CaseSeqNumber { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public bool IsCarrierDV { get; set; }
        public bool IsAltDV { get; set; }
        public Nullable<decimal> DvAmount { get; set; }
        public Nullable<decimal> DvAmountOrdCurr { get; set; }
        public bool IsShipperPayDv { get; set; }
        public Nullable<decimal> AltDvAmount { get; set; }
        public Nullable<decimal> AltDvCharge { get; set; }
        /// <summary>
        /// Nullable, so an unknown piece count stays null instead of becoming 0.
        /// </summary>
        public Nullable<int> PiecesOnPallet { get; set; }
        public Nullable<decimal> ParActualWeight { get; set; }
        /// <summary>
        /// This rounded weight is a decimal, while the shipment's ShipRoundedWeight is an int. A
        /// value such as 2.5 fits here but not on the shipment.
        /// </summary>
        public Nullable<decimal> ParRoundedWeight { get; set; }
        public Nullable<decimal> ParDimWeight { get; set; }
        public string Reference1 { get; set; }
        public string Reference2 { get; set; }
        public string Reference3 { get; set; }
        public string Reference4 { get; set; }
        public string Reference5 { get; set; }
        public bool IsCod { get; set; }
        public string CodType { get; set; }
        public Nullable<decimal> CodAmount { get; set; }
        public Nullable<decimal> CODAmountOrdCurr { get; set; }
        public string CodCurrencyCode { get; set; }
        public bool IsCheckMoneyOrder { get; set; }
        public bool IsAddShippingCharges { get; set; }
        public Nullable<decimal> ParRefCharge { get; set; }
        public Nullable<decimal> ParPublishedCharge { get; set; }
        public Nullable<decimal> UspsWeight { get; set; }
        public Nullable<decimal> ParNegRatesCharge { get; set; }
        public bool IsUspsDelConfirmation { get; set; }
        public string UspsDelConfirmationType { get; set; }
        public string ParType { get; set; }
        public string PostalServiceTrackingID { get; set; }
        public string GroundNMFC { get; set; }
        public string GroundSub { get; set; }
        public string GroundFreightClass { get; set; }
        public Nullable<decimal> ParTotalGoodsCharge { get; set; }
        public Nullable<decimal> ParTotalGoodsCost { get; set; }
        public Nullable<decimal> ParTotalInvoiceCharge { get; set; }
        public Nullable<decimal> ParAdjTotalGoodsCharge { get; set; }
        public Nullable<decimal> ParAdjTotalInvoiceCharge { get; set; }
        public string BOL { get; set; }
        public bool IsAutoPickAndShip { get; set; }
        public bool IsShipperRelease { get; set; }
        public bool IsAddHandlingCharges { get; set; }
        public string ERPPackageId { get; set; }
        public string ERPShipmentId { get; set; }
        public string SLCPackageType { get; set; }
        /// <summary>
        /// Nullable int of the same type as Id, so it can hold another package's Id; null leaves
        /// the package without a parent. SLCShipmentPackage2 is the single-reference side of this
        /// self-link, and SLCShipmentPackage1 is the collection side.
        /// </summary>
        public Nullable<int> SLCShipmentPackage_Id { get; set; }
        public string PackWorkstationIdentifier { get; set; }
        public string PackPCName { get; set; }
    
        /// <summary>
        /// These virtual references do not change when the _Id properties do, so setting one side
        /// does not update the other within this class.
        /// </summary>
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
        public virtual ICollection<SLCShipmentPackage> SLCShipmentPackage1 { get; set; }
        public virtual SLCShipmentPackage SLCShipmentPackage2 { get; set; }
        public virtual ICollection<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; }
    }
}
