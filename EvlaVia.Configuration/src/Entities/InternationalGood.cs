/*
 * Stores one row of the InternationalGood table: shipping, customs and license fields for a single
 * good. String columns are capped by MaxLength, and the database generates Id. Most members only
 * hold values. The one piece of logic is GoodValue, a read-only property kept out of the table
 * that multiplies the parsed unit count by the unit price each time it is read. Several flags
 * appear twice, as a bool and as a string with a Str suffix, and nothing in the class keeps the
 * two in step.
 */
using EvlaVia.Configuration.Entities.Partial;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// International goods
    /// </summary>
    [Serializable]
    [System.ComponentModel.DataAnnotations.Schema.Table("InternationalGood")]
    public class InternationalGood : ExpandableObjectConverter
    {
        /// <summary>
        /// Id is the primary key, and the SQLite.CodeFirst Autoincrement attribute makes the
        /// database assign it on insert, so new instances can leave it at 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key, global::SQLite.CodeFirst.Autoincrement]
        public long Id { get; set; }
        /// <summary>
        /// Nullable, so a good can be saved without a ship request, and no navigation property ties
        /// it to one in this class.
        /// </summary>
        public long? ShipRequest_Id { get; set; }
        /// <summary>
        /// MaxLength sets the column size, and EF validation on save rejects longer values before
        /// they reach the database. Most text fields allow 50 characters, except TrackingNumber
        /// (500), DescOfGood (250) and DDTCUOM (10).
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string OrderId { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string InitLineNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string TrackingNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string PartNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(250)]
        public string DescOfGood { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string InvNAFTACN22TariffCode { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string InvNAFTACOCN22CountryOrigin { get; set; }
        /// <summary>
        /// Units is text, yet GoodValue parses it as a number, so a value double.TryParse rejects,
        /// such as "12 pcs", makes GoodValue 0.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string InvoiceCN22Units { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string InvoiceCN22UOM { get; set; }
        /// <summary>
        /// A null unit price counts as 0 in GoodValue.
        /// </summary>
        public double? InvoiceEEICN22UnitPrice { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string InvoiceEEICN22CurrencyCode { get; set; }
        public double? InvoiceNetWeight { get; set; }
        public double? EEICOGrossWeight { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEICOLBSorKgs { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIPrintGoodOnEEI { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string InvoiceEEICOMarksNumbers { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIScheduleBNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIScheduleBUnits1 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIScheduleBUnits2 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIUnitofMeasure1 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIUnitofMeasure2 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIECCN { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEILicenseType { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEILicenseNumber { get; set; }
        /// <summary>
        /// Nullable, so a good without a license leaves it null; it is the only DateTime property
        /// in the class.
        /// </summary>
        public DateTime? EEILicenseExpirationDate { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEILicenseLineValue { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string EEIExportInfoCode { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string DDTCACMNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string DDTCITARExemptionCode { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string DDTCRegistrationNumber { get; set; }
        /// <summary>
        /// A bool can never be null, so this Required check always succeeds and AllowEmptyStrings
        /// has no effect on it. Nothing here keeps this flag and IsDDTCMilitaryEquipmentStr in
        /// agreement, because each is set separately.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public bool IsDDTCMilitaryEquipment { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string IsDDTCMilitaryEquipmentStr { get; set; }
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public bool IsDDTCEligiblePartyCertif { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string IsDDTCEligiblePartyCertifStr { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string DDTCUSMLCategoryCode { get; set; }
        public double? DDTCQuantity { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(10)]
        public string DDTCUOM { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string DDTCLicenseLineNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public bool IsNAFTAPrintGoodOnNAFTA { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string IsNAFTAPrintGoodOnNAFTAStr { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string NAFTAPreferenceCriterion { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string NAFTAProducer { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string NAFTAMultipleCountriesOfOrigin { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string NAFTANetCostMethod { get; set; }
        /// <summary>
        /// Kept as free text, so no date format is enforced and nothing in the class parses it.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string NAFTANetCostPeriodStartDate { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string NAFTANetCostPeriodEndDate { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string COPrintGoodOnCO { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string CONoOfPackagesContainingGood { get; set; }
        [System.ComponentModel.DataAnnotations.Required(AllowEmptyStrings = true)]
        public bool IsSLIPrintGoodonSLI { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string IsSLIPrintGoodonSLIStr { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string DFM { get; set; }
        /// <summary>
        /// XSingle FileAPI
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string IsCreateAnInvoiceStr { get; set; }
        /// <summary>
        /// XSingle FileAPI
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string IsRequestDutiesTaxesStr { get; set; }
        /// <summary>
        /// XSingle FileAPI
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string IsInvImporterSameAsShipToStr { get; set; }
        /// <summary>
        /// XSingle FileAPI
        /// </summary>
        public double? InvoiceEEICN22UnitPriceOrdCurr { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string UserField1 { get; set; }

        /// <summary>
        /// NotMapped keeps GoodValue out of the table, so it is recomputed on every read and cannot
        /// be used inside a LINQ to Entities query.
        /// </summary>
        [NotMapped]
        [SkipProperty]
        public double GoodValue
        {
            get 
            {
                // A missing unit price becomes 0, which makes the result 0 whatever the units say.
                double u = 0, p = InvoiceEEICN22UnitPrice ?? 0;
                // TryParse uses the current culture: with en-US settings "1,000" parses as 1000
                // and "2.5" as 2.5, while null, empty or non-numeric text fails.
                if(double.TryParse(this.InvoiceCN22Units, out u))
                {
                    // Example: units "3" and price 12.5 give 37.5. The product is not rounded, so
                    // results such as 3 × 0.1 = 0.30000000000000004 pass through unchanged.
                    return u * p;
                }
                else
                {
                    // Units that can't be parsed give 0 even when a price is set, and no exception
                    // is thrown.
                    return 0;
                }                
            }
        }
    }
}
