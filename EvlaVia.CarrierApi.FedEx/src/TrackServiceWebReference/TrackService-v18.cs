namespace EvlaVia.CarrierApi.FedEx.TrackServiceWebReference {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fedex.com/ws/track/v18")]
    public class TrackDetail {
        
        private Notification notificationField;
        
        private string trackingNumberField;
        
        private StringBarcode barcodeField;
        
        private string trackingNumberUniqueIdentifierField;
        
        private TrackStatusDetail statusDetailField;
        
        private TrackInformationNoteDetail[] informationNotesField;
        
        private CustomerExceptionRequestDetail[] customerExceptionRequestsField;
        
        private TrackReconciliation reconciliationField;
        
        private string serviceCommitMessageField;
        
        private string destinationServiceAreaField;
        
        private string destinationServiceAreaDescriptionField;
        
        private CarrierCodeType carrierCodeField;
        
        private bool carrierCodeFieldSpecified;
        
        private OperatingCompanyType operatingCompanyField;
        
        private bool operatingCompanyFieldSpecified;
        
        private string operatingCompanyOrCarrierDescriptionField;
        
        private string cartageAgentCompanyNameField;
        
        private ContactAndAddress productionLocationContactAndAddressField;
        
        private TrackOtherIdentifierDetail[] otherIdentifiersField;
        
        private string formIdField;
        
        private TrackServiceDescriptionDetail serviceField;
        
        private Weight packageWeightField;
        
        private Dimensions packageDimensionsField;
        
        private Weight packageDimensionalWeightField;
        
        private Weight shipmentWeightField;
        
        private TrackPackagingDescriptionDetail packagingField;
        
        private PhysicalPackagingType physicalPackagingTypeField;
        
        private bool physicalPackagingTypeFieldSpecified;
        
        private string packageSequenceNumberField;
        
        private string packageCountField;
        
        private string shipmentContentPieceCountField;
        
        private string packageContentPieceCountField;
        
        private string creatorSoftwareIdField;
        
        private TrackChargeDetail[] chargesField;
        
        private string nickNameField;
        
        private string notesField;
        
        private TrackDetailAttributeType[] attributesField;
        
        private ContentRecord[] shipmentContentsField;
        
        private string[] packageContentsField;
        
        private string clearanceLocationCodeField;
        
        private ClearanceBrokerageType clearanceBrokerageField;
        
        private bool clearanceBrokerageFieldSpecified;
        
        private Commodity[] commoditiesField;
        
        private TrackReturnDetail returnDetailField;
        
        private CustomsOptionDetail[] customsOptionDetailsField;
        
        private TrackAdvanceNotificationDetail advanceNotificationDetailField;
        
        private TrackSpecialHandling[] specialHandlingsField;
        
        private TrackPayment[] paymentsField;
        
        private Contact shipperField;
        
        private TrackPossessionStatusType possessionStatusField;
        
        private bool possessionStatusFieldSpecified;
        
        private Address shipperAddressField;
        
        private Address originLocationAddressField;
        
        private string originStationIdField;
        
        private TrackingDateOrTimestamp[] datesOrTimesField;
        
        private Distance totalTransitDistanceField;
        
        private Distance distanceToDestinationField;
        
        private TrackSpecialInstruction[] specialInstructionsField;
        
        private Contact recipientField;
        
        private Address lastUpdatedDestinationAddressField;
        
        private Address destinationAddressField;
        
        private Contact holdAtLocationContactField;
        
        private Address holdAtLocationAddressField;
        
        private string destinationStationIdField;
        
        private Address destinationLocationAddressField;
        
        private FedExLocationType destinationLocationTypeField;
        
        private bool destinationLocationTypeFieldSpecified;
        
        private string destinationLocationTimeZoneOffsetField;
        
        private Address actualDeliveryAddressField;
        
        private OfficeOrderDeliveryMethodType officeOrderDeliveryMethodField;
        
        private bool officeOrderDeliveryMethodFieldSpecified;
        
        private TrackDeliveryLocationType deliveryLocationTypeField;
        
        private bool deliveryLocationTypeFieldSpecified;
        
        private string deliveryLocationDescriptionField;
        
        private string deliveryAttemptsField;
        
        private string deliverySignatureNameField;
        
        private PieceCountVerificationDetail[] pieceCountVerificationDetailsField;
        
        private string totalUniqueAddressCountInConsolidationField;
        
        private AvailableImagesDetail[] availableImagesField;
        
        private SignatureImageDetail signatureField;
        
        private NotificationEventType[] notificationEventsAvailableField;
        
        private TrackSplitShipmentPart[] splitShipmentPartsField;
        
        private DeliveryOptionEligibilityDetail[] deliveryOptionEligibilityDetailsField;
        
        private TrackEvent[] eventsField;

        public Notification Notification {
            get {
                return this.notificationField;
            }
            set {
                this.notificationField = value;
            }
        }
        
        public string TrackingNumber {
            get {
                return this.trackingNumberField;
            }
            set {
                this.trackingNumberField = value;
            }
        }
        
        public StringBarcode Barcode {
            get {
                return this.barcodeField;
            }
            set {
                this.barcodeField = value;
            }
        }
        
        public string TrackingNumberUniqueIdentifier {
            get {
                return this.trackingNumberUniqueIdentifierField;
            }
            set {
                this.trackingNumberUniqueIdentifierField = value;
            }
        }
        
        public TrackStatusDetail StatusDetail {
            get {
                return this.statusDetailField;
            }
            set {
                this.statusDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("InformationNotes")]
        public TrackInformationNoteDetail[] InformationNotes {
            get {
                return this.informationNotesField;
            }
            set {
                this.informationNotesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CustomerExceptionRequests")]
        public CustomerExceptionRequestDetail[] CustomerExceptionRequests {
            get {
                return this.customerExceptionRequestsField;
            }
            set {
                this.customerExceptionRequestsField = value;
            }
        }
        
        public TrackReconciliation Reconciliation {
            get {
                return this.reconciliationField;
            }
            set {
                this.reconciliationField = value;
            }
        }
        
        public string ServiceCommitMessage {
            get {
                return this.serviceCommitMessageField;
            }
            set {
                this.serviceCommitMessageField = value;
            }
        }
        
        public string DestinationServiceArea {
            get {
                return this.destinationServiceAreaField;
            }
            set {
                this.destinationServiceAreaField = value;
            }
        }
        
        public string DestinationServiceAreaDescription {
            get {
                return this.destinationServiceAreaDescriptionField;
            }
            set {
                this.destinationServiceAreaDescriptionField = value;
            }
        }
        
        public CarrierCodeType CarrierCode {
            get {
                return this.carrierCodeField;
            }
            set {
                this.carrierCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CarrierCodeSpecified {
            get {
                return this.carrierCodeFieldSpecified;
            }
            set {
                this.carrierCodeFieldSpecified = value;
            }
        }
        
        public OperatingCompanyType OperatingCompany {
            get {
                return this.operatingCompanyField;
            }
            set {
                this.operatingCompanyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperatingCompanySpecified {
            get {
                return this.operatingCompanyFieldSpecified;
            }
            set {
                this.operatingCompanyFieldSpecified = value;
            }
        }
        
        public string OperatingCompanyOrCarrierDescription {
            get {
                return this.operatingCompanyOrCarrierDescriptionField;
            }
            set {
                this.operatingCompanyOrCarrierDescriptionField = value;
            }
        }
        
        public string CartageAgentCompanyName {
            get {
                return this.cartageAgentCompanyNameField;
            }
            set {
                this.cartageAgentCompanyNameField = value;
            }
        }
        
        public ContactAndAddress ProductionLocationContactAndAddress {
            get {
                return this.productionLocationContactAndAddressField;
            }
            set {
                this.productionLocationContactAndAddressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OtherIdentifiers")]
        public TrackOtherIdentifierDetail[] OtherIdentifiers {
            get {
                return this.otherIdentifiersField;
            }
            set {
                this.otherIdentifiersField = value;
            }
        }
        
        public string FormId {
            get {
                return this.formIdField;
            }
            set {
                this.formIdField = value;
            }
        }
        
        public TrackServiceDescriptionDetail Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
        
        public Weight PackageWeight {
            get {
                return this.packageWeightField;
            }
            set {
                this.packageWeightField = value;
            }
        }
        
        public Dimensions PackageDimensions {
            get {
                return this.packageDimensionsField;
            }
            set {
                this.packageDimensionsField = value;
            }
        }
        
        public Weight PackageDimensionalWeight {
            get {
                return this.packageDimensionalWeightField;
            }
            set {
                this.packageDimensionalWeightField = value;
            }
        }
        
        public Weight ShipmentWeight {
            get {
                return this.shipmentWeightField;
            }
            set {
                this.shipmentWeightField = value;
            }
        }
        
        public TrackPackagingDescriptionDetail Packaging {
            get {
                return this.packagingField;
            }
            set {
                this.packagingField = value;
            }
        }
        
        public PhysicalPackagingType PhysicalPackagingType {
            get {
                return this.physicalPackagingTypeField;
            }
            set {
                this.physicalPackagingTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PhysicalPackagingTypeSpecified {
            get {
                return this.physicalPackagingTypeFieldSpecified;
            }
            set {
                this.physicalPackagingTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string PackageSequenceNumber {
            get {
                return this.packageSequenceNumberField;
            }
            set {
                this.packageSequenceNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string PackageCount {
            get {
                return this.packageCountField;
            }
            set {
                this.packageCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string ShipmentContentPieceCount {
            get {
                return this.shipmentContentPieceCountField;
            }
            set {
                this.shipmentContentPieceCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string PackageContentPieceCount {
            get {
                return this.packageContentPieceCountField;
            }
            set {
                this.packageContentPieceCountField = value;
            }
        }
        
        public string CreatorSoftwareId {
            get {
                return this.creatorSoftwareIdField;
            }
            set {
                this.creatorSoftwareIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Charges")]
        public TrackChargeDetail[] Charges {
            get {
                return this.chargesField;
            }
            set {
                this.chargesField = value;
            }
        }
        
        public string NickName {
            get {
                return this.nickNameField;
            }
            set {
                this.nickNameField = value;
            }
        }
        
        public string Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Attributes")]
        public TrackDetailAttributeType[] Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ShipmentContents")]
        public ContentRecord[] ShipmentContents {
            get {
                return this.shipmentContentsField;
            }
            set {
                this.shipmentContentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PackageContents")]
        public string[] PackageContents {
            get {
                return this.packageContentsField;
            }
            set {
                this.packageContentsField = value;
            }
        }
        
        public string ClearanceLocationCode {
            get {
                return this.clearanceLocationCodeField;
            }
            set {
                this.clearanceLocationCodeField = value;
            }
        }
        
        public ClearanceBrokerageType ClearanceBrokerage {
            get {
                return this.clearanceBrokerageField;
            }
            set {
                this.clearanceBrokerageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ClearanceBrokerageSpecified {
            get {
                return this.clearanceBrokerageFieldSpecified;
            }
            set {
                this.clearanceBrokerageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Commodities")]
        public Commodity[] Commodities {
            get {
                return this.commoditiesField;
            }
            set {
                this.commoditiesField = value;
            }
        }
        
        public TrackReturnDetail ReturnDetail {
            get {
                return this.returnDetailField;
            }
            set {
                this.returnDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CustomsOptionDetails")]
        public CustomsOptionDetail[] CustomsOptionDetails {
            get {
                return this.customsOptionDetailsField;
            }
            set {
                this.customsOptionDetailsField = value;
            }
        }
        
        public TrackAdvanceNotificationDetail AdvanceNotificationDetail {
            get {
                return this.advanceNotificationDetailField;
            }
            set {
                this.advanceNotificationDetailField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SpecialHandlings")]
        public TrackSpecialHandling[] SpecialHandlings {
            get {
                return this.specialHandlingsField;
            }
            set {
                this.specialHandlingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Payments")]
        public TrackPayment[] Payments {
            get {
                return this.paymentsField;
            }
            set {
                this.paymentsField = value;
            }
        }
        
        public Contact Shipper {
            get {
                return this.shipperField;
            }
            set {
                this.shipperField = value;
            }
        }
        
        public TrackPossessionStatusType PossessionStatus {
            get {
                return this.possessionStatusField;
            }
            set {
                this.possessionStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PossessionStatusSpecified {
            get {
                return this.possessionStatusFieldSpecified;
            }
            set {
                this.possessionStatusFieldSpecified = value;
            }
        }
        
        public Address ShipperAddress {
            get {
                return this.shipperAddressField;
            }
            set {
                this.shipperAddressField = value;
            }
        }
        
        public Address OriginLocationAddress {
            get {
                return this.originLocationAddressField;
            }
            set {
                this.originLocationAddressField = value;
            }
        }
        
        public string OriginStationId {
            get {
                return this.originStationIdField;
            }
            set {
                this.originStationIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DatesOrTimes")]
        public TrackingDateOrTimestamp[] DatesOrTimes {
            get {
                return this.datesOrTimesField;
            }
            set {
                this.datesOrTimesField = value;
            }
        }
        
        public Distance TotalTransitDistance {
            get {
                return this.totalTransitDistanceField;
            }
            set {
                this.totalTransitDistanceField = value;
            }
        }
        
        public Distance DistanceToDestination {
            get {
                return this.distanceToDestinationField;
            }
            set {
                this.distanceToDestinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SpecialInstructions")]
        public TrackSpecialInstruction[] SpecialInstructions {
            get {
                return this.specialInstructionsField;
            }
            set {
                this.specialInstructionsField = value;
            }
        }
        
        public Contact Recipient {
            get {
                return this.recipientField;
            }
            set {
                this.recipientField = value;
            }
        }
        
        public Address LastUpdatedDestinationAddress {
            get {
                return this.lastUpdatedDestinationAddressField;
            }
            set {
                this.lastUpdatedDestinationAddressField = value;
            }
        }
        
        public Address DestinationAddress {
            get {
                return this.destinationAddressField;
            }
            set {
                this.destinationAddressField = value;
            }
        }
        
        public Contact HoldAtLocationContact {
            get {
                return this.holdAtLocationContactField;
            }
            set {
                this.holdAtLocationContactField = value;
            }
        }
        
        public Address HoldAtLocationAddress {
            get {
                return this.holdAtLocationAddressField;
            }
            set {
                this.holdAtLocationAddressField = value;
            }
        }
        
        public string DestinationStationId {
            get {
                return this.destinationStationIdField;
            }
            set {
                this.destinationStationIdField = value;
            }
        }
        
        public Address DestinationLocationAddress {
            get {
                return this.destinationLocationAddressField;
            }
            set {
                this.destinationLocationAddressField = value;
            }
        }
        
        public FedExLocationType DestinationLocationType {
            get {
                return this.destinationLocationTypeField;
            }
            set {
                this.destinationLocationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DestinationLocationTypeSpecified {
            get {
                return this.destinationLocationTypeFieldSpecified;
            }
            set {
                this.destinationLocationTypeFieldSpecified = value;
            }
        }
        
        public string DestinationLocationTimeZoneOffset {
            get {
                return this.destinationLocationTimeZoneOffsetField;
            }
            set {
                this.destinationLocationTimeZoneOffsetField = value;
            }
        }
        
        public Address ActualDeliveryAddress {
            get {
                return this.actualDeliveryAddressField;
            }
            set {
                this.actualDeliveryAddressField = value;
            }
        }
        
        public OfficeOrderDeliveryMethodType OfficeOrderDeliveryMethod {
            get {
                return this.officeOrderDeliveryMethodField;
            }
            set {
                this.officeOrderDeliveryMethodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OfficeOrderDeliveryMethodSpecified {
            get {
                return this.officeOrderDeliveryMethodFieldSpecified;
            }
            set {
                this.officeOrderDeliveryMethodFieldSpecified = value;
            }
        }
        
        public TrackDeliveryLocationType DeliveryLocationType {
            get {
                return this.deliveryLocationTypeField;
            }
            set {
                this.deliveryLocationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeliveryLocationTypeSpecified {
            get {
                return this.deliveryLocationTypeFieldSpecified;
            }
            set {
                this.deliveryLocationTypeFieldSpecified = value;
            }
        }
        
        public string DeliveryLocationDescription {
            get {
                return this.deliveryLocationDescriptionField;
            }
            set {
                this.deliveryLocationDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string DeliveryAttempts {
            get {
                return this.deliveryAttemptsField;
            }
            set {
                this.deliveryAttemptsField = value;
            }
        }
        
        public string DeliverySignatureName {
            get {
                return this.deliverySignatureNameField;
            }
            set {
                this.deliverySignatureNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PieceCountVerificationDetails")]
        public PieceCountVerificationDetail[] PieceCountVerificationDetails {
            get {
                return this.pieceCountVerificationDetailsField;
            }
            set {
                this.pieceCountVerificationDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TotalUniqueAddressCountInConsolidation {
            get {
                return this.totalUniqueAddressCountInConsolidationField;
            }
            set {
                this.totalUniqueAddressCountInConsolidationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AvailableImages")]
        public AvailableImagesDetail[] AvailableImages {
            get {
                return this.availableImagesField;
            }
            set {
                this.availableImagesField = value;
            }
        }
        
        public SignatureImageDetail Signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NotificationEventsAvailable")]
        public NotificationEventType[] NotificationEventsAvailable {
            get {
                return this.notificationEventsAvailableField;
            }
            set {
                this.notificationEventsAvailableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SplitShipmentParts")]
        public TrackSplitShipmentPart[] SplitShipmentParts {
            get {
                return this.splitShipmentPartsField;
            }
            set {
                this.splitShipmentPartsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("DeliveryOptionEligibilityDetails")]
        public DeliveryOptionEligibilityDetail[] DeliveryOptionEligibilityDetails {
            get {
                return this.deliveryOptionEligibilityDetailsField;
            }
            set {
                this.deliveryOptionEligibilityDetailsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Events")]
        public TrackEvent[] Events {
            get {
                return this.eventsField;
            }
            set {
                this.eventsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fedex.com/ws/track/v18")]
    public class CompletedTrackDetail {
        
        private NotificationSeverityType highestSeverityField;
        
        private bool highestSeverityFieldSpecified;
        
        private Notification[] notificationsField;
        
        private bool duplicateWaybillField;
        
        private bool duplicateWaybillFieldSpecified;
        
        private bool moreDataField;
        
        private bool moreDataFieldSpecified;
        
        private string pagingTokenField;
        
        private string trackDetailsCountField;
        
        private TrackDetail[] trackDetailsField;

        public NotificationSeverityType HighestSeverity {
            get {
                return this.highestSeverityField;
            }
            set {
                this.highestSeverityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HighestSeveritySpecified {
            get {
                return this.highestSeverityFieldSpecified;
            }
            set {
                this.highestSeverityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Notifications")]
        public Notification[] Notifications {
            get {
                return this.notificationsField;
            }
            set {
                this.notificationsField = value;
            }
        }
        
        public bool DuplicateWaybill {
            get {
                return this.duplicateWaybillField;
            }
            set {
                this.duplicateWaybillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DuplicateWaybillSpecified {
            get {
                return this.duplicateWaybillFieldSpecified;
            }
            set {
                this.duplicateWaybillFieldSpecified = value;
            }
        }
        
        public bool MoreData {
            get {
                return this.moreDataField;
            }
            set {
                this.moreDataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MoreDataSpecified {
            get {
                return this.moreDataFieldSpecified;
            }
            set {
                this.moreDataFieldSpecified = value;
            }
        }
        
        public string PagingToken {
            get {
                return this.pagingTokenField;
            }
            set {
                this.pagingTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string TrackDetailsCount {
            get {
                return this.trackDetailsCountField;
            }
            set {
                this.trackDetailsCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("TrackDetails")]
        public TrackDetail[] TrackDetails {
            get {
                return this.trackDetailsField;
            }
            set {
                this.trackDetailsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fedex.com/ws/track/v18")]
    public class TrackReply {
        
        private NotificationSeverityType highestSeverityField;
        
        private Notification[] notificationsField;
        
        private TransactionDetail transactionDetailField;
        
        private VersionId versionField;
        
        private CompletedTrackDetail[] completedTrackDetailsField;

        public NotificationSeverityType HighestSeverity {
            get {
                return this.highestSeverityField;
            }
            set {
                this.highestSeverityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Notifications")]
        public Notification[] Notifications {
            get {
                return this.notificationsField;
            }
            set {
                this.notificationsField = value;
            }
        }
        
        public TransactionDetail TransactionDetail {
            get {
                return this.transactionDetailField;
            }
            set {
                this.transactionDetailField = value;
            }
        }
        
        public VersionId Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CompletedTrackDetails")]
        public CompletedTrackDetail[] CompletedTrackDetails {
            get {
                return this.completedTrackDetailsField;
            }
            set {
                this.completedTrackDetailsField = value;
            }
        }
    }
}
