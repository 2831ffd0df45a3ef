/*
 * Maps one shipping package row: dimensions, weight, declared value, COD, reference, freight-class
 * and charge columns, plus who packed it and when. A package can belong to an
 * SLCShipmentInformation through a nullable key. It can also point at another package through
 * SLCShipmentPackage_Id, which builds a parent and child tree inside the same table. Its contents
 * hang off SLCShipmentPackageContents. The parent-side navigations carry ScriptIgnore while the
 * two collections do not, so JavaScriptSerializer output walks down from a package into its
 * children and contents without looping back up.
 */
using Newtonsoft.Json;
using EvlaVia.Configuration.Entities;
using SQLite.CodeFirst;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    [Table("SLCShipmentPackage")]
    public class SLCShipmentPackage
    {
        /// <summary>
        /// Both collections start empty, so callers can add children or contents to a new package
        /// before it is saved, with no null check.
        /// </summary>
        public SLCShipmentPackage()
        {
            InverseSLCShipmentPackageNavigation = new List<SLCShipmentPackage>();
            SLCShipmentPackageContents = new List<SLCShipmentPackageContent>();
        }

        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Stored as a plain column; no navigation or foreign key is declared for it here.
        /// </summary>
        public long? ShipRequest_Id { get; set; }
        /// <summary>
        /// Nullable, so a package can be saved without shipment information; in SLParcel the same
        /// key is required.
        /// </summary>
        public long? SLCShipmentInformation_Id { get; set; }
        [StringLength(50)]
        public string UCCId { get; set; }
        /// <summary>
        /// Only six characters, while ERPShipmentId below allows twenty.
        /// </summary>
        [StringLength(6)]
        public string ShipmentId { get; set; }
        public int? PackageId { get; set; }
        [StringLength(500)]
        public string TrackingNumber { get; set; }
        [StringLength(500)]
        public string SecondaryTrackingNumber { get; set; }
        public decimal? InsuredValue { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Length { get; set; }
        public decimal? Width { get; set; }
        public decimal? Height { get; set; }
        [StringLength(8)]
        public string CaseNumber { get; set; }
        public int? CaseSeqNumber { get; set; }
        [StringLength(200)]
        public string Custom1 { get; set; }
        [StringLength(200)]
        public string Custom2 { get; set; }
        [StringLength(200)]
        public string Custom3 { get; set; }
        [StringLength(200)]
        public string Custom4 { get; set; }
        [StringLength(200)]
        public string Custom5 { get; set; }
        /// <summary>
        /// Flags are non-nullable bools and default to false on a new package, while the matching
        /// amounts stay null until set.
        /// </summary>
        public bool IsCarrierDV { get; set; }
        public bool IsAltDV { get; set; }
        public decimal? DvAmount { get; set; }
        public decimal? DvAmountOrdCurr { get; set; }
        public bool IsShipperPayDv { get; set; }
        public decimal? AltDvAmount { get; set; }
        public decimal? AltDvCharge { get; set; }
        public int? PiecesOnPallet { get; set; }
        public decimal? ParActualWeight { get; set; }
        public decimal? ParRoundedWeight { get; set; }
        public decimal? ParDimWeight { get; set; }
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
        [StringLength(6)]
        public string CodType { get; set; }
        public decimal? CodAmount { get; set; }
        public decimal? CODAmountOrdCurr { get; set; }
        [StringLength(50)]
        public string CodCurrencyCode { get; set; }
        public bool IsCheckMoneyOrder { get; set; }
        public bool IsAddShippingCharges { get; set; }
        public decimal? ParRefCharge { get; set; }
        public decimal? ParPublishedCharge { get; set; }
        public decimal? UspsWeight { get; set; }
        public decimal? ParNegRatesCharge { get; set; }
        public bool IsUspsDelConfirmation { get; set; }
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
        public decimal? ParTotalGoodsCharge { get; set; }
        public decimal? ParTotalGoodsCost { get; set; }
        public decimal? ParTotalInvoiceCharge { get; set; }
        public decimal? ParAdjTotalGoodsCharge { get; set; }
        public decimal? ParAdjTotalInvoiceCharge { get; set; }
        [StringLength(30)]
        public string BOL { get; set; }
        public bool IsAutoPickAndShip { get; set; }
        public bool IsShipperRelease { get; set; }
        public bool IsAddHandlingCharges { get; set; }
        [StringLength(50)]
        public string ERPPackageId { get; set; }
        [StringLength(20)]
        public string ERPShipmentId { get; set; }
        [StringLength(50)]
        public string SLCPackageType { get; set; }

        /// <summary>
        /// Nullable self-reference: null marks a top-level package, and a value names the parent
        /// whose InverseSLCShipmentPackageNavigation lists this row. Example: packages 7 and 8 with
        /// SLCShipmentPackage_Id = 3 both appear in package 3's collection.
        /// </summary>
        public int? SLCShipmentPackage_Id { get; set; }

        [StringLength(100)]
        public string PackWorkstationIdentifier { get; set; }

        [StringLength(50)]
        public string PackPCName { get; set; }

        /// <summary>
        /// Nullable and not set by any constructor, unlike SERAAccount's dates, so whoever creates
        /// the package must stamp it.
        /// </summary>
        public DateTime? CreatedDate { get; set; }

        public DateTime? PackInitDate { get; set; }

        public int? PackUserId { get; set; }

        public string PackUsername { get; set; }

        /// <summary>
        /// Ignoring this navigation stops a serialized package from pulling in its shipment, which
        /// would list the package again.
        /// </summary>
        [ForeignKey("SLCShipmentInformation_Id")]
        [InverseProperty("SLCShipmentPackages")]
        [ScriptIgnore] // will be ignored when the containing class is serialized
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }

        /// <summary>
        /// Parent link for the self-reference keyed on SLCShipmentPackage_Id; leaving it out of
        /// script output keeps a child from serializing its parent, which would loop back through
        /// the parent's child list.
        /// </summary>
        [ForeignKey("SLCShipmentPackage_Id")]
        [InverseProperty("InverseSLCShipmentPackageNavigation")]
        [ScriptIgnore] // will be ignored when the containing class is serialized
        public virtual SLCShipmentPackage SLCShipmentPackageNavigation { get; set; }

        [InverseProperty("SLCShipmentPackageNavigation")]
        public virtual ICollection<SLCShipmentPackage> InverseSLCShipmentPackageNavigation { get; set; }

        /// <summary>
        /// Content rows declare the matching SLCShipmentPackage navigation with a non-nullable int
        /// key, so every content row must name a package.
        /// </summary>
        [InverseProperty("SLCShipmentPackage")]
        public virtual ICollection<SLCShipmentPackageContent> SLCShipmentPackageContents { get; set; }
    }
}
