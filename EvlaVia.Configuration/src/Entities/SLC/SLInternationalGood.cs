/*
 * Holds one customs line item for a shipment, linked through a non-nullable
 * SLCShipmentInformation_Id and a reference. It carries order, line and part identifiers plus
 * fields for invoice, export, licence and origin documents. All members are plain auto-properties,
 * so no value is checked or derived here.
 */
namespace EvlaVia.Configuration.Entities
{
    using System;
    
    public class SLInternationalGood
    {
        public int Id { get; set; }
        public long SLCShipmentInformation_Id { get; set; }
        public string OrderId { get; set; }
        /// <summary>
        /// InitLineNumber is text, while SLCShipmentPackageContent.LineNumber is a nullable
        /// decimal, so matching the two needs a conversion.
        /// </summary>
        public string InitLineNumber { get; set; }
        public string TrackingNumber { get; set; }
        public string PartNumber { get; set; }
        public string DescOfGood { get; set; }
        public string InvNAFTACN22TariffCode { get; set; }
        public string InvNAFTACOCN22CountryOrigin { get; set; }
        public string InvoiceCN22Units { get; set; }
        public string InvoiceCN22UOM { get; set; }
        /// <summary>
        /// The unit price is a double. InvoiceEEICN22UnitPriceOrdCurr holds a separate price that
        /// is not computed from this one.
        /// </summary>
        public Nullable<double> InvoiceEEICN22UnitPrice { get; set; }
        public string InvoiceEEICN22CurrencyCode { get; set; }
        public Nullable<double> InvoiceNetWeight { get; set; }
        public Nullable<double> EEICOGrossWeight { get; set; }
        /// <summary>
        /// Both weights are bare doubles. EEICOLBSorKgs is free text, and nothing here converts
        /// between units.
        /// </summary>
        public string EEICOLBSorKgs { get; set; }
        public string EEIPrintGoodOnEEI { get; set; }
        public string InvoiceEEICOMarksNumbers { get; set; }
        public string EEIScheduleBNumber { get; set; }
        public string EEIScheduleBUnits1 { get; set; }
        public string EEIScheduleBUnits2 { get; set; }
        public string EEIUnitofMeasure1 { get; set; }
        public string EEIUnitofMeasure2 { get; set; }
        public string EEIECCN { get; set; }
        public string EEILicenseType { get; set; }
        public string EEILicenseNumber { get; set; }
        /// <summary>
        /// EEILicenseExpirationDate is a DateTime, but the NAFTA net cost period dates are strings
        /// that get no parsing.
        /// </summary>
        public Nullable<System.DateTime> EEILicenseExpirationDate { get; set; }
        public string EEILicenseLineValue { get; set; }
        public string EEIExportInfoCode { get; set; }
        public string DDTCACMNumber { get; set; }
        public string DDTCITARExemptionCode { get; set; }
        public string DDTCRegistrationNumber { get; set; }
        public bool IsDDTCMilitaryEquipment { get; set; }
        /// <summary>
        /// IsDDTCEligiblePartyCertif and its Str twin, like the IsNAFTAPrintGoodOnNAFTA pair, are
        /// independent, so changing the bool leaves the string as it was.
        /// </summary>
        public bool IsDDTCEligiblePartyCertif { get; set; }
        public string IsDDTCEligiblePartyCertifStr { get; set; }
        public string DDTCUSMLCategoryCode { get; set; }
        public Nullable<double> DDTCQuantity { get; set; }
        public string DDTCUOM { get; set; }
        public string DDTCLicenseLineNumber { get; set; }
        public bool IsNAFTAPrintGoodOnNAFTA { get; set; }
        public string IsNAFTAPrintGoodOnNAFTAStr { get; set; }
        public string NAFTAPreferenceCriterion { get; set; }
        public string NAFTAProducer { get; set; }
        public string NAFTAMultipleCountriesOfOrigin { get; set; }
        public string NAFTANetCostMethod { get; set; }
        public string NAFTANetCostPeriodStartDate { get; set; }
        public string NAFTANetCostPeriodEndDate { get; set; }
        public string COPrintGoodOnCO { get; set; }
        public string CONoOfPackagesContainingGood { get; set; }
        public bool IsSLIPrintGoodonSLI { get; set; }
        public string DFM { get; set; }
        public string IsCreateAnInvoiceStr { get; set; }
        public string IsRequestDutiesTaxesStr { get; set; }
        public string IsInvImporterSameAsShipToStr { get; set; }
        public Nullable<double> InvoiceEEICN22UnitPriceOrdCurr { get; set; }
        public string UserField1 { get; set; }
    
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
        /// <summary>
        /// Nullable, so a good can be stored without a ship request key.
        /// </summary>
        public long? ShipRequest_Id { get; set; }
    }
}
