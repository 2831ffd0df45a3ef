/*
 * Stores one row of the InternationalDocumentation table: customs invoice, export filing,
 * certificate, broker and certifier details for a shipment, linked by tracking number and an
 * optional ShipRequest_Id. It follows the same pattern as ASN: an autoincrement key, MaxLength
 * limits that EF checks on SaveChanges, and bool options paired with string twins that are stored
 * separately. Money amounts are nullable doubles, so an amount that was never set stays null
 * rather than 0.
 */
using SQLite.CodeFirst;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// As with ASN, the class is its own TypeConverter through ExpandableObjectConverter, so
    /// designers that honor the attribute show it as an expandable property list.
    /// </summary>
    [Serializable]
    [Table("InternationalDocumentation")]
    [TypeConverter(typeof(InternationalDocumentation))]
    public class InternationalDocumentation : ExpandableObjectConverter
    {
        /// <summary>
        /// SQLite assigns this key on insert and never reuses the id of a deleted row.
        /// </summary>
        [Key, Autoincrement]
        public long Id { get; set; }
        /// <summary>
        /// Nullable, so a documentation row can exist without a ship request.
        /// </summary>
        public long? ShipRequest_Id { get; set; }

        [MaxLength(500)]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// AllowEmptyStrings has no effect on a bool; the column is non-nullable either way, as for
        /// every Is... flag here.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsRequestDutiesTaxes { get; set; }

        [MaxLength(50)]
        public string IsRequestDutiesTaxesStr { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsCreateAnInvoice { get; set; }

        [MaxLength(50)]
        public string IsCreateAnInvoiceStr { get; set; }

        [MaxLength(50)]
        public string InvTermsOfSale { get; set; }

        /// <summary>
        /// InvReasonForExport and InvReasonForExportStr are both strings, unlike the Is... pairs,
        /// where one member is a bool.
        /// </summary>
        [MaxLength(50)]
        public string InvReasonForExport { get; set; }

        [MaxLength(50)]
        public string InvReasonForExportStr { get; set; }

        [MaxLength(50)]
        public string InvDeclStatement { get; set; }

        [MaxLength(500)]
        public string InvAdditionalComments { get; set; }

        [MaxLength(50)]
        public string InvCN22CurrCode { get; set; }

        /// <summary>
        /// A null amount means not entered, which is different from 0. Doubles are binary floating
        /// point, so values such as 0.1 are not stored exactly, and sums can differ slightly from
        /// decimal arithmetic.
        /// </summary>
        public double? InvoiceDiscount { get; set; }

        public double? InvChargesFreight { get; set; }

        public double? InvChargesInsurance { get; set; }

        public double? InvoiceChargesOther { get; set; }

        /// <summary>
        /// Stored as given; nothing here computes it from the discount or the charges.
        /// </summary>
        public double? InvoiceLineTotal { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsInvImporterSameAsShipTo { get; set; }

        [MaxLength(50)]
        public string IsInvImporterSameAsShipToStr { get; set; }

        public double? CustomsValueTotal { get; set; }

        [MaxLength(50)]
        public string CustomsValCurrCode { get; set; }

        [MaxLength(50)]
        public string CustomsValOrigin { get; set; }

        [MaxLength(50)]
        public string EEIFilingMethod { get; set; }

        [MaxLength(50)]
        public string EEIAESExemptLgnd { get; set; }

        [MaxLength(50)]
        public string EEIPartiesTransaction { get; set; }

        /// <summary>
        /// A string, unlike the bool IsInvImporterSameAsShipTo, so it holds whatever text the
        /// writer stores, up to 50 characters.
        /// </summary>
        [MaxLength(50)]
        public string EEIConsigneeSameAsShipTo { get; set; }

        [MaxLength(50)]
        public string EEIConsigneeType { get; set; }

        [MaxLength(50)]
        public string EEIShipmentRefNo { get; set; }

        [MaxLength(50)]
        public string EEIInternalTransactionNo { get; set; }

        [MaxLength(50)]
        public string EEIRoutedTransaction { get; set; }

        [MaxLength(50)]
        public string EEICurrencyConversion { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsEEINotification { get; set; }

        [MaxLength(50)]
        public string IsEEINotificationStr { get; set; }

        [MaxLength(50)]
        public string EEINotifEmail { get; set; }

        [MaxLength(50)]
        public string EEIInbondCode { get; set; }

        [MaxLength(50)]
        public string EEIInbondNumber { get; set; }

        [MaxLength(50)]
        public string EEIInbondFTZIdentifier { get; set; }

        [MaxLength(50)]
        public string COUPSPrepareCO { get; set; }

        [MaxLength(50)]
        public string COOwnerOrAgent { get; set; }

        [MaxLength(50)]
        public string NAFTAProducer { get; set; }

        /// <summary>
        /// The blanket period dates are plain strings, so no date format and no start-before-end
        /// order is checked.
        /// </summary>
        [MaxLength(50)]
        public string NAFTABlanketPeriodStart { get; set; }

        [MaxLength(50)]
        public string NAFTABlanketPeriodEnd { get; set; }

        [MaxLength(50)]
        public string MovementReferenceNo { get; set; }

        [MaxLength(50)]
        public string CN22GoodsType { get; set; }

        [MaxLength(50)]
        public string CN22GoodsTypeDesc { get; set; }

        [MaxLength(50)]
        public string CN22Number { get; set; }

        public double? DutiesCost { get; set; }

        public double? VATCost { get; set; }

        public double? TaxesAndFeesCost { get; set; }

        /// <summary>
        /// Stored on its own. If DutiesCost is 10, VATCost 2 and TaxesAndFeesCost 1, nothing here
        /// makes this total 13; whoever sets these fields has to keep the sum.
        /// </summary>
        public double? TotalDutiesAndTaxes { get; set; }

        [Required(AllowEmptyStrings = true)]
        public bool IsNAFTA { get; set; }

        [MaxLength(50)]
        public string IsNAFTAStr { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerNameNum { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerEmail { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerAddress { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerCity { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerState { get; set; }

        /// <summary>
        /// Postal code allows 20 characters, while the other broker address fields allow 500 and
        /// the country 200.
        /// </summary>
        [MaxLength(20)]
        public string NotifyBrokerPostalCode { get; set; }

        [MaxLength(200)]
        public string NotifyBrokerCountry { get; set; }

        [MaxLength(50)]
        public string DescOfGoods { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerName { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerPhone { get; set; }

        [MaxLength(500)]
        public string NotifyBrokerContact { get; set; }

        /// <summary>
        /// Certifier fields follow the broker block: 500 characters for name, address lines and
        /// email, 20 for the postal code and 50 for the tax id.
        /// </summary>
        [MaxLength(500)]
        public string CertifierName { get; set; }

        [MaxLength(500)]
        public string CertifierAddress { get; set; }

        [MaxLength(500)]
        public string CertifierCity { get; set; }

        [MaxLength(500)]
        public string CertifierState { get; set; }

        [MaxLength(20)]
        public string CertifierPostalCode { get; set; }

        [MaxLength(500)]
        public string CertifierEmail { get; set; }

        [MaxLength(50)]
        public string CertifierTaxId { get; set; }
    }
}
