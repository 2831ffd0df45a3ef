/*
 * Carries the shipment-level paperwork data for an international parcel: invoice terms and
 * charges, customs value, export filing fields, origin certificate and trade-agreement details,
 * postal customs form data, duty estimates, broker notification and certifier details. It holds
 * data only and has no logic, so nothing here checks that fields agree with one another. Per-item
 * lines go in InternationalGoodsModel, and TrackingNumber is the shared field both classes carry.
 */
namespace EvlaVia.CarrierApi.Common.Models
{
    public class InternationalDocumentationModel
    {
        public string TrackingNumber { get; set; }
        /// <summary>
        /// Several flags come as a bool plus a string twin with the Str suffix; nothing in this
        /// class keeps the two in agreement.
        /// </summary>
        public bool IsRequestDutiesTaxes { get; set; }
        public string IsRequestDutiesTaxesStr { get; set; }
        public bool IsCreateAnInvoice { get; set; }
        public string IsCreateAnInvoiceStr { get; set; }
        public string InvTermsOfSale { get; set; }
        public string InvReasonForExport { get; set; }
        public string InvReasonForExportStr { get; set; }
        public string InvDeclStatement { get; set; }
        public string InvAdditionalComments { get; set; }
        public string InvCN22CurrCode { get; set; }
        /// <summary>
        /// Amounts are nullable, so null means not supplied and stays distinct from an explicit
        /// zero.
        /// </summary>
        public double? InvoiceDiscount { get; set; }
        public double? InvChargesFreight { get; set; }
        public double? InvChargesInsurance { get; set; }
        public double? InvoiceChargesOther { get; set; }
        public double? InvoiceLineTotal { get; set; }
        public bool IsInvImporterSameAsShipTo { get; set; }
        public string IsInvImporterSameAsShipToStr { get; set; }
        public double? CustomsValueTotal { get; set; }
        public string CustomsValCurrCode { get; set; }
        public string CustomsValOrigin { get; set; }
        /// <summary>
        /// The EEI-prefixed group holds export filing details, all as strings, including yes/no
        /// style values such as EEIConsigneeSameAsShipTo.
        /// </summary>
        public string EEIFilingMethod { get; set; }
        public string EEIAESExemptLgnd { get; set; }
        public string EEIPartiesTransaction { get; set; }
        public string EEIConsigneeSameAsShipTo { get; set; }
        public string EEIConsigneeType { get; set; }
        public string EEIShipmentRefNo { get; set; }
        public string EEIInternalTransactionNo { get; set; }
        public string EEIRoutedTransaction { get; set; }
        public string EEICurrencyConversion { get; set; }
        public bool IsEEINotification { get; set; }
        public string IsEEINotificationStr { get; set; }
        public string EEINotifEmail { get; set; }
        public string EEIInbondCode { get; set; }
        public string EEIInbondNumber { get; set; }
        public string EEIInbondFTZIdentifier { get; set; }
        /// <summary>
        /// Origin certificate and NAFTA blanket period fields; the period bounds are strings, not
        /// DateTime, so no date format is enforced here.
        /// </summary>
        public string COUPSPrepareCO { get; set; }
        public string COOwnerOrAgent { get; set; }
        public string NAFTAProducer { get; set; }
        public string NAFTABlanketPeriodStart { get; set; }
        public string NAFTABlanketPeriodEnd { get; set; }
        public string MovementReferenceNo { get; set; }
        /// <summary>
        /// CN22-prefixed fields hold the postal customs form's goods type, its description and form
        /// number.
        /// </summary>
        public string CN22GoodsType { get; set; }
        public string CN22GoodsTypeDesc { get; set; }
        public string CN22Number { get; set; }
        /// <summary>
        /// Duty and tax amounts are separate nullable values; TotalDutiesAndTaxes is set on its own
        /// and is not summed from the others here.
        /// </summary>
        public double? DutiesCost { get; set; }
        public double? VATCost { get; set; }
        public double? TaxesAndFeesCost { get; set; }
        public double? TotalDutiesAndTaxes { get; set; }
        public bool IsNAFTA { get;set;}
        public string IsNAFTAStr { get;set; }
        /// <summary>
        /// Broker notification contact and address fields, stored as free strings.
        /// </summary>
        public string NotifyBrokerNameNum { get; set; }
        public string NotifyBrokerEmail { get; set; }
        public string NotifyBrokerAddress { get; set; }
        public string NotifyBrokerCity { get; set; }
        public string NotifyBrokerState { get; set; }
        public string NotifyBrokerPostalCode { get; set; }
        public string NotifyBrokerCountry { get; set; }
        public string DescOfGoods { get; set; }
        public string NotifyBrokerName { get; set; }
        public string NotifyBrokerPhone { get; set; }
        public string NotifyBrokerContact { get; set; }
        /// <summary>
        /// Details of the party certifying the documents, from name through tax id.
        /// </summary>
        public string CertifierName { get; set; }
        public string CertifierAddress { get; set; }
        public string CertifierCity { get; set; }
        public string CertifierState { get; set; }
        public string CertifierPostalCode { get; set; }
        public string CertifierEmail { get; set; }
        public string CertifierTaxId { get; set; }
    }
}
