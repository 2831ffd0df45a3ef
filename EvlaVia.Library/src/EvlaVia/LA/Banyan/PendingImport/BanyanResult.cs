namespace EvlaVia.LA.Banyan.PendingImport {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Banyan {

        private Load[] loadField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Load")]
        public Load[] Load {
            get {
                return this.loadField;
            }
            set {
                this.loadField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Load {
        
        private string usernameField;
        
        private string passwordField;
        
        private LoadAction actionField;
        
        private bool actionFieldSpecified;
        
        private string clientRefNumField;
        
        private string loadIDField;
        
        private string errorField;
        
        private string customerPOField;
        
        private string billingIDField;
        
        private string invoiceIDField;
        
        private string genericDescriptionField;
        
        private string shippingQtyField;
        
        private LoadPackageType packageTypeField;
        
        private bool packageTypeFieldSpecified;
        
        private string chargeAmountField;
        
        private string bOLField;
        
        private string manifestIDField;
        
        private LoadIsHazmat isHazmatField;
        
        private bool isHazmatFieldSpecified;
        
        private LoadEquipmentType equipmentTypeField;
        
        private bool equipmentTypeFieldSpecified;
        
        private double additionalWeightField;
        
        private double weightTotalField;
        
        private LoadShipType shipTypeField;
        
        private LoadPayType payTypeField;
        
        private string cODField;
        
        private string declaredLiabilityField;
        
        private string statusField;
        
        private RateServiceTypeService[] rateServicesField;
        
        private ShipperType shipperField;
        
        private ConsigneeType consigneeField;
        
        private BillingType billingField;
        
        private ProductType[] productsField;
        
        private LoadAccessorialType loadAccessorialsField;
        
        private ShipperDockAccessorialType shipperDockAccessorialsField;
        
        private ConsigneeDockAccessorialType consigneeDockAccessorialsField;
        
        private QuoteType acceptedQuoteField;
        
        private AwardedQuoteDataType awardedQuoteDataField;
        
        private DesignateAwardedCarrierType designateAwardedCarrierField;

        private UserDefinedFieldsTypeUserDefined[] userDefinedFieldsField;

        /// <remarks/>
        public Load() {
            this.bOLField = "";
            this.additionalWeightField = 0D;
            this.weightTotalField = 0D;
            this.statusField = "";
        }

        /// <remarks/>
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }

        /// <remarks/>
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        /// <remarks/>
        public LoadAction Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActionSpecified {
            get {
                return this.actionFieldSpecified;
            }
            set {
                this.actionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string ClientRefNum {
            get {
                return this.clientRefNumField;
            }
            set {
                this.clientRefNumField = value;
            }
        }

        /// <remarks/>
        public string LoadID {
            get {
                return this.loadIDField;
            }
            set {
                this.loadIDField = value;
            }
        }

        /// <remarks/>
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }

        /// <remarks/>
        public string CustomerPO {
            get {
                return this.customerPOField;
            }
            set {
                this.customerPOField = value;
            }
        }

        /// <remarks/>
        public string BillingID {
            get {
                return this.billingIDField;
            }
            set {
                this.billingIDField = value;
            }
        }

        /// <remarks/>
        public string InvoiceID {
            get {
                return this.invoiceIDField;
            }
            set {
                this.invoiceIDField = value;
            }
        }

        /// <remarks/>
        public string GenericDescription {
            get {
                return this.genericDescriptionField;
            }
            set {
                this.genericDescriptionField = value;
            }
        }

        /// <remarks/>
        public string ShippingQty {
            get {
                return this.shippingQtyField;
            }
            set {
                this.shippingQtyField = value;
            }
        }

        /// <remarks/>
        public LoadPackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageTypeSpecified {
            get {
                return this.packageTypeFieldSpecified;
            }
            set {
                this.packageTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public string ChargeAmount {
            get {
                return this.chargeAmountField;
            }
            set {
                this.chargeAmountField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string BOL {
            get {
                return this.bOLField;
            }
            set {
                this.bOLField = value;
            }
        }

        /// <remarks/>
        public string ManifestID {
            get {
                return this.manifestIDField;
            }
            set {
                this.manifestIDField = value;
            }
        }

        /// <remarks/>
        public LoadIsHazmat IsHazmat {
            get {
                return this.isHazmatField;
            }
            set {
                this.isHazmatField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsHazmatSpecified {
            get {
                return this.isHazmatFieldSpecified;
            }
            set {
                this.isHazmatFieldSpecified = value;
            }
        }

        /// <remarks/>
        public LoadEquipmentType EquipmentType {
            get {
                return this.equipmentTypeField;
            }
            set {
                this.equipmentTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EquipmentTypeSpecified {
            get {
                return this.equipmentTypeFieldSpecified;
            }
            set {
                this.equipmentTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double AdditionalWeight {
            get {
                return this.additionalWeightField;
            }
            set {
                this.additionalWeightField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double WeightTotal {
            get {
                return this.weightTotalField;
            }
            set {
                this.weightTotalField = value;
            }
        }

        /// <remarks/>
        public LoadShipType ShipType {
            get {
                return this.shipTypeField;
            }
            set {
                this.shipTypeField = value;
            }
        }

        /// <remarks/>
        public LoadPayType PayType {
            get {
                return this.payTypeField;
            }
            set {
                this.payTypeField = value;
            }
        }

        /// <remarks/>
        public string COD {
            get {
                return this.cODField;
            }
            set {
                this.cODField = value;
            }
        }

        /// <remarks/>
        public string DeclaredLiability {
            get {
                return this.declaredLiabilityField;
            }
            set {
                this.declaredLiabilityField = value;
            }
        }

        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Service", IsNullable=false)]
        public RateServiceTypeService[] RateServices {
            get {
                return this.rateServicesField;
            }
            set {
                this.rateServicesField = value;
            }
        }

        /// <remarks/>
        public ShipperType Shipper {
            get {
                return this.shipperField;
            }
            set {
                this.shipperField = value;
            }
        }

        /// <remarks/>
        public ConsigneeType Consignee {
            get {
                return this.consigneeField;
            }
            set {
                this.consigneeField = value;
            }
        }

        /// <remarks/>
        public BillingType Billing {
            get {
                return this.billingField;
            }
            set {
                this.billingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("Product", IsNullable=false)]
        public ProductType[] Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }

        /// <remarks/>
        public LoadAccessorialType LoadAccessorials {
            get {
                return this.loadAccessorialsField;
            }
            set {
                this.loadAccessorialsField = value;
            }
        }

        /// <remarks/>
        public ShipperDockAccessorialType ShipperDockAccessorials {
            get {
                return this.shipperDockAccessorialsField;
            }
            set {
                this.shipperDockAccessorialsField = value;
            }
        }

        /// <remarks/>
        public ConsigneeDockAccessorialType ConsigneeDockAccessorials {
            get {
                return this.consigneeDockAccessorialsField;
            }
            set {
                this.consigneeDockAccessorialsField = value;
            }
        }

        /// <remarks/>
        public QuoteType AcceptedQuote {
            get {
                return this.acceptedQuoteField;
            }
            set {
                this.acceptedQuoteField = value;
            }
        }

        /// <remarks/>
        public AwardedQuoteDataType AwardedQuoteData {
            get {
                return this.awardedQuoteDataField;
            }
            set {
                this.awardedQuoteDataField = value;
            }
        }

        /// <remarks/>
        public DesignateAwardedCarrierType DesignateAwardedCarrier {
            get {
                return this.designateAwardedCarrierField;
            }
            set {
                this.designateAwardedCarrierField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("UserDefined", IsNullable=false)]
        public UserDefinedFieldsTypeUserDefined[] UserDefinedFields {
            get {
                return this.userDefinedFieldsField;
            }
            set {
                this.userDefinedFieldsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class RateServiceTypeService {
        
        private int serviceIDField;
        
        private bool serviceIDFieldSpecified;
        
        private RateServiceTypeServiceServiceCode serviceCodeField;
        
        private RateServiceTypeServiceEquipmentType equipmentTypeField;
        
        private bool equipmentTypeFieldSpecified;
        
        private RateServiceTypeServicePackageType packageTypeField;
        
        private bool packageTypeFieldSpecified;
        
        private int shippingQtyField;
        
        private bool shippingQtyFieldSpecified;
        
        private double additionalWeightField;
        
        private double totalWeightField;
        
        private string specialInstructionsField;
        
        /// <remarks/>
        public RateServiceTypeService() {
            this.additionalWeightField = 0D;
            this.totalWeightField = 0D;
            this.specialInstructionsField = "";
        }
        
        /// <remarks/>
        public int ServiceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceIDSpecified {
            get {
                return this.serviceIDFieldSpecified;
            }
            set {
                this.serviceIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public RateServiceTypeServiceServiceCode ServiceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                this.serviceCodeField = value;
            }
        }
        
        /// <remarks/>
        public RateServiceTypeServiceEquipmentType EquipmentType {
            get {
                return this.equipmentTypeField;
            }
            set {
                this.equipmentTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EquipmentTypeSpecified {
            get {
                return this.equipmentTypeFieldSpecified;
            }
            set {
                this.equipmentTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public RateServiceTypeServicePackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageTypeSpecified {
            get {
                return this.packageTypeFieldSpecified;
            }
            set {
                this.packageTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int ShippingQty {
            get {
                return this.shippingQtyField;
            }
            set {
                this.shippingQtyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingQtySpecified {
            get {
                return this.shippingQtyFieldSpecified;
            }
            set {
                this.shippingQtyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double AdditionalWeight {
            get {
                return this.additionalWeightField;
            }
            set {
                this.additionalWeightField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public double TotalWeight {
            get {
                return this.totalWeightField;
            }
            set {
                this.totalWeightField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("")]
        public string SpecialInstructions {
            get {
                return this.specialInstructionsField;
            }
            set {
                this.specialInstructionsField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DesignateAwardedCarrierType {
        
        private string carrierSCACField;
        
        private DesignateAwardedCarrierTypeServiceCode serviceCodeField;
        
        private string accountNumberField;
        
        private string notifyEmailOnErrorField;
        
        /// <remarks/>
        public string CarrierSCAC {
            get {
                return this.carrierSCACField;
            }
            set {
                this.carrierSCACField = value;
            }
        }
        
        /// <remarks/>
        public DesignateAwardedCarrierTypeServiceCode ServiceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                this.serviceCodeField = value;
            }
        }
        
        /// <remarks/>
        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }
        
        /// <remarks/>
        public string NotifyEmailOnError {
            get {
                return this.notifyEmailOnErrorField;
            }
            set {
                this.notifyEmailOnErrorField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AwardedQuoteDataType {
        
        private string actualCarrierNameField;
        
        private string actualPickupDateField;
        
        private string actualDeliveryDateField;
        
        private string customerChargeField;
        
        /// <remarks/>
        public string ActualCarrierName {
            get {
                return this.actualCarrierNameField;
            }
            set {
                this.actualCarrierNameField = value;
            }
        }
        
        /// <remarks/>
        public string ActualPickupDate {
            get {
                return this.actualPickupDateField;
            }
            set {
                this.actualPickupDateField = value;
            }
        }
        
        /// <remarks/>
        public string ActualDeliveryDate {
            get {
                return this.actualDeliveryDateField;
            }
            set {
                this.actualDeliveryDateField = value;
            }
        }
        
        /// <remarks/>
        public string CustomerCharge {
            get {
                return this.customerChargeField;
            }
            set {
                this.customerChargeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QuoteType {
        
        private string carrierNameField;
        
        private string priceField;
        
        private string rawPriceField;
        
        private string carrierPriceField;
        
        private string customerPriceField;
        
        private string transitTimeField;
        
        private string quoteNumberField;
        
        private string noteField;
        
        private int serviceIDField;
        
        private bool serviceIDFieldSpecified;
        
        private int awardedField;
        
        /// <remarks/>
        public QuoteType() {
            this.awardedField = 0;
        }
        
        /// <remarks/>
        public string CarrierName {
            get {
                return this.carrierNameField;
            }
            set {
                this.carrierNameField = value;
            }
        }
        
        /// <remarks/>
        public string Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        /// <remarks/>
        public string RawPrice {
            get {
                return this.rawPriceField;
            }
            set {
                this.rawPriceField = value;
            }
        }
        
        /// <remarks/>
        public string CarrierPrice {
            get {
                return this.carrierPriceField;
            }
            set {
                this.carrierPriceField = value;
            }
        }
        
        /// <remarks/>
        public string CustomerPrice {
            get {
                return this.customerPriceField;
            }
            set {
                this.customerPriceField = value;
            }
        }
        
        /// <remarks/>
        public string TransitTime {
            get {
                return this.transitTimeField;
            }
            set {
                this.transitTimeField = value;
            }
        }
        
        /// <remarks/>
        public string QuoteNumber {
            get {
                return this.quoteNumberField;
            }
            set {
                this.quoteNumberField = value;
            }
        }
        
        /// <remarks/>
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        /// <remarks/>
        public int ServiceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceIDSpecified {
            get {
                return this.serviceIDFieldSpecified;
            }
            set {
                this.serviceIDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0)]
        public int Awarded {
            get {
                return this.awardedField;
            }
            set {
                this.awardedField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class LoadAccessorialType {
        
        private LoadAccessorialTypeStackable stackableField;
        
        private bool stackableFieldSpecified;
        
        private LoadAccessorialTypeGuaranteed guaranteedField;
        
        private bool guaranteedFieldSpecified;
        
        private LoadAccessorialTypeTimeDefinite timeDefiniteField;
        
        private bool timeDefiniteFieldSpecified;
        
        private LoadAccessorialTypeExpedited expeditedField;
        
        private bool expeditedFieldSpecified;
        
        private LoadAccessorialTypeHolidayPickup holidayPickupField;
        
        private bool holidayPickupFieldSpecified;
        
        private LoadAccessorialTypeHolidayDelivery holidayDeliveryField;
        
        private bool holidayDeliveryFieldSpecified;
        
        private LoadAccessorialTypeTradeShowPickup tradeShowPickupField;
        
        private bool tradeShowPickupFieldSpecified;
        
        private LoadAccessorialTypeTradeShowDelivery tradeShowDeliveryField;
        
        private bool tradeShowDeliveryFieldSpecified;
        
        private LoadAccessorialTypeWeightDetermination weightDeterminationField;
        
        private bool weightDeterminationFieldSpecified;
        
        private LoadAccessorialTypeBlindShipment blindShipmentField;
        
        private bool blindShipmentFieldSpecified;
        
        private LoadAccessorialTypeBlanketService blanketServiceField;
        
        private bool blanketServiceFieldSpecified;
        
        private LoadAccessorialTypeSingleShipment singleShipmentField;
        
        private bool singleShipmentFieldSpecified;
        
        private LoadAccessorialTypeOverDimension overDimensionField;
        
        private bool overDimensionFieldSpecified;
        
        private LoadAccessorialTypeVolumeShipment volumeShipmentField;
        
        private bool volumeShipmentFieldSpecified;
        
        private LoadAccessorialTypeCustomsInBond customsInBondField;
        
        private bool customsInBondFieldSpecified;
        
        /// <remarks/>
        public LoadAccessorialTypeStackable Stackable {
            get {
                return this.stackableField;
            }
            set {
                this.stackableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StackableSpecified {
            get {
                return this.stackableFieldSpecified;
            }
            set {
                this.stackableFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeGuaranteed Guaranteed {
            get {
                return this.guaranteedField;
            }
            set {
                this.guaranteedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GuaranteedSpecified {
            get {
                return this.guaranteedFieldSpecified;
            }
            set {
                this.guaranteedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeTimeDefinite TimeDefinite {
            get {
                return this.timeDefiniteField;
            }
            set {
                this.timeDefiniteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeDefiniteSpecified {
            get {
                return this.timeDefiniteFieldSpecified;
            }
            set {
                this.timeDefiniteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeExpedited Expedited {
            get {
                return this.expeditedField;
            }
            set {
                this.expeditedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpeditedSpecified {
            get {
                return this.expeditedFieldSpecified;
            }
            set {
                this.expeditedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeHolidayPickup HolidayPickup {
            get {
                return this.holidayPickupField;
            }
            set {
                this.holidayPickupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HolidayPickupSpecified {
            get {
                return this.holidayPickupFieldSpecified;
            }
            set {
                this.holidayPickupFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeHolidayDelivery HolidayDelivery {
            get {
                return this.holidayDeliveryField;
            }
            set {
                this.holidayDeliveryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HolidayDeliverySpecified {
            get {
                return this.holidayDeliveryFieldSpecified;
            }
            set {
                this.holidayDeliveryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeTradeShowPickup TradeShowPickup {
            get {
                return this.tradeShowPickupField;
            }
            set {
                this.tradeShowPickupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeShowPickupSpecified {
            get {
                return this.tradeShowPickupFieldSpecified;
            }
            set {
                this.tradeShowPickupFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeTradeShowDelivery TradeShowDelivery {
            get {
                return this.tradeShowDeliveryField;
            }
            set {
                this.tradeShowDeliveryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeShowDeliverySpecified {
            get {
                return this.tradeShowDeliveryFieldSpecified;
            }
            set {
                this.tradeShowDeliveryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeWeightDetermination WeightDetermination {
            get {
                return this.weightDeterminationField;
            }
            set {
                this.weightDeterminationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightDeterminationSpecified {
            get {
                return this.weightDeterminationFieldSpecified;
            }
            set {
                this.weightDeterminationFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeBlindShipment BlindShipment {
            get {
                return this.blindShipmentField;
            }
            set {
                this.blindShipmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlindShipmentSpecified {
            get {
                return this.blindShipmentFieldSpecified;
            }
            set {
                this.blindShipmentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeBlanketService BlanketService {
            get {
                return this.blanketServiceField;
            }
            set {
                this.blanketServiceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlanketServiceSpecified {
            get {
                return this.blanketServiceFieldSpecified;
            }
            set {
                this.blanketServiceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeSingleShipment SingleShipment {
            get {
                return this.singleShipmentField;
            }
            set {
                this.singleShipmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SingleShipmentSpecified {
            get {
                return this.singleShipmentFieldSpecified;
            }
            set {
                this.singleShipmentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeOverDimension OverDimension {
            get {
                return this.overDimensionField;
            }
            set {
                this.overDimensionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverDimensionSpecified {
            get {
                return this.overDimensionFieldSpecified;
            }
            set {
                this.overDimensionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeVolumeShipment VolumeShipment {
            get {
                return this.volumeShipmentField;
            }
            set {
                this.volumeShipmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumeShipmentSpecified {
            get {
                return this.volumeShipmentFieldSpecified;
            }
            set {
                this.volumeShipmentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorialTypeCustomsInBond CustomsInBond {
            get {
                return this.customsInBondField;
            }
            set {
                this.customsInBondField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomsInBondSpecified {
            get {
                return this.customsInBondFieldSpecified;
            }
            set {
                this.customsInBondFieldSpecified = value;
            }
        }
    }
}
