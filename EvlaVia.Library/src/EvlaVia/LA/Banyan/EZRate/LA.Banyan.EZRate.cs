namespace EvlaVia.LA.Banyan.EZRate {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:banyantechnology.com/ezrate")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:banyantechnology.com/ezrate", IsNullable=false)]
    public class Banyan {
        
        private EZRateType eZRateField;
        
        public EZRateType EZRate {
            get {
                return this.eZRateField;
            }
            set {
                this.eZRateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class EZRateType {
        
        private string usernameField;
        
        private string passwordField;
        
        private string loadIDField;
        
        private string errorField;
        
        private string customerPOField;
        
        private string billingIDField;
        
        private string invoiceIDField;
        
        private double cODField;
        
        private bool cODFieldSpecified;
        
        private double declaredLiabilityField;
        
        private bool declaredLiabilityFieldSpecified;
        
        private EZRateTypeShipType shipTypeField;
        
        private EZRateTypePayType payTypeField;
        
        private EZRateTypeFreightDescription freightDescriptionField;
        
        private bool freightDescriptionFieldSpecified;
        
        private string deliveryDateField;
        
        private string shipWithField;
        
        private string shipVIAField;
        
        private string statusField;
        
        private RateServiceTypeService[] rateServicesField;
        
        private ShipperType shipperField;
        
        private ConsigneeType consigneeField;
        
        private ProductsTypeProduct[] productsField;
        
        private LoadAccessorialType loadAccessorialsField;
        
        private ActionsType actionsField;
        
        private UserDefinedFieldsTypeUserDefined[] userDefinedFieldsField;
        
        public string Username {
            get {
                return this.usernameField;
            }
            set {
                this.usernameField = value;
            }
        }
        
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public string LoadID {
            get {
                return this.loadIDField;
            }
            set {
                this.loadIDField = value;
            }
        }
        
        public string error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        public string CustomerPO {
            get {
                return this.customerPOField;
            }
            set {
                this.customerPOField = value;
            }
        }
        
        public string BillingID {
            get {
                return this.billingIDField;
            }
            set {
                this.billingIDField = value;
            }
        }
        
        public string InvoiceID {
            get {
                return this.invoiceIDField;
            }
            set {
                this.invoiceIDField = value;
            }
        }
        
        public double COD {
            get {
                return this.cODField;
            }
            set {
                this.cODField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CODSpecified {
            get {
                return this.cODFieldSpecified;
            }
            set {
                this.cODFieldSpecified = value;
            }
        }
        
        public double DeclaredLiability {
            get {
                return this.declaredLiabilityField;
            }
            set {
                this.declaredLiabilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeclaredLiabilitySpecified {
            get {
                return this.declaredLiabilityFieldSpecified;
            }
            set {
                this.declaredLiabilityFieldSpecified = value;
            }
        }
        
        public EZRateTypeShipType ShipType {
            get {
                return this.shipTypeField;
            }
            set {
                this.shipTypeField = value;
            }
        }
        
        public EZRateTypePayType PayType {
            get {
                return this.payTypeField;
            }
            set {
                this.payTypeField = value;
            }
        }
        
        public EZRateTypeFreightDescription FreightDescription {
            get {
                return this.freightDescriptionField;
            }
            set {
                this.freightDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreightDescriptionSpecified {
            get {
                return this.freightDescriptionFieldSpecified;
            }
            set {
                this.freightDescriptionFieldSpecified = value;
            }
        }
        
        public string DeliveryDate {
            get {
                return this.deliveryDateField;
            }
            set {
                this.deliveryDateField = value;
            }
        }
        
        public string ShipWith {
            get {
                return this.shipWithField;
            }
            set {
                this.shipWithField = value;
            }
        }
        
        public string ShipVIA {
            get {
                return this.shipVIAField;
            }
            set {
                this.shipVIAField = value;
            }
        }
        
        public string Status {
            get {
                return this.statusField;
            }
            set {
                this.statusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Service", IsNullable=false)]
        public RateServiceTypeService[] RateServices {
            get {
                return this.rateServicesField;
            }
            set {
                this.rateServicesField = value;
            }
        }
        
        public ShipperType Shipper {
            get {
                return this.shipperField;
            }
            set {
                this.shipperField = value;
            }
        }
        
        public ConsigneeType Consignee {
            get {
                return this.consigneeField;
            }
            set {
                this.consigneeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Product", IsNullable=false)]
        public ProductsTypeProduct[] Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
        
        public LoadAccessorialType LoadAccessorials {
            get {
                return this.loadAccessorialsField;
            }
            set {
                this.loadAccessorialsField = value;
            }
        }
        
        public ActionsType Actions {
            get {
                return this.actionsField;
            }
            set {
                this.actionsField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:banyantechnology.com/ezrate")]
    public class RateServiceTypeService {
        
        private int serviceIDField;
        
        private bool serviceIDFieldSpecified;
        
        private RateServiceTypeServiceServiceCode serviceCodeField;
        
        private RateServiceTypeServiceEquipmentType equipmentTypeField;
        
        private RateServiceTypeServicePackageType packageTypeField;
        
        private bool packageTypeFieldSpecified;
        
        private int shippingQtyField;
        
        private bool shippingQtyFieldSpecified;
        
        private double additionalWeightField;
        
        private bool additionalWeightFieldSpecified;
        
        private double totalWeightField;
        
        private bool totalWeightFieldSpecified;
        
        private string specialInstructionsField;
        
        public RateServiceTypeService() {
            this.specialInstructionsField = "";
        }
        
        public int ServiceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceIDSpecified {
            get {
                return this.serviceIDFieldSpecified;
            }
            set {
                this.serviceIDFieldSpecified = value;
            }
        }
        
        public RateServiceTypeServiceServiceCode ServiceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                this.serviceCodeField = value;
            }
        }
        
        public RateServiceTypeServiceEquipmentType EquipmentType {
            get {
                return this.equipmentTypeField;
            }
            set {
                this.equipmentTypeField = value;
            }
        }
        
        public RateServiceTypeServicePackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageTypeSpecified {
            get {
                return this.packageTypeFieldSpecified;
            }
            set {
                this.packageTypeFieldSpecified = value;
            }
        }
        
        public int ShippingQty {
            get {
                return this.shippingQtyField;
            }
            set {
                this.shippingQtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShippingQtySpecified {
            get {
                return this.shippingQtyFieldSpecified;
            }
            set {
                this.shippingQtyFieldSpecified = value;
            }
        }
        
        public double AdditionalWeight {
            get {
                return this.additionalWeightField;
            }
            set {
                this.additionalWeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AdditionalWeightSpecified {
            get {
                return this.additionalWeightFieldSpecified;
            }
            set {
                this.additionalWeightFieldSpecified = value;
            }
        }
        
        public double TotalWeight {
            get {
                return this.totalWeightField;
            }
            set {
                this.totalWeightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TotalWeightSpecified {
            get {
                return this.totalWeightFieldSpecified;
            }
            set {
                this.totalWeightFieldSpecified = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class ReturnType {
        
        private string carrierNameField;
        
        private string carrierPriceField;
        
        private string transitTimeField;
        
        private string proNumberField;
        
        private string trackingLinksField;
        
        public string CarrierName {
            get {
                return this.carrierNameField;
            }
            set {
                this.carrierNameField = value;
            }
        }
        
        public string CarrierPrice {
            get {
                return this.carrierPriceField;
            }
            set {
                this.carrierPriceField = value;
            }
        }
        
        public string TransitTime {
            get {
                return this.transitTimeField;
            }
            set {
                this.transitTimeField = value;
            }
        }
        
        public string ProNumber {
            get {
                return this.proNumberField;
            }
            set {
                this.proNumberField = value;
            }
        }
        
        public string TrackingLinks {
            get {
                return this.trackingLinksField;
            }
            set {
                this.trackingLinksField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class ActionsType {
        
        private string rateField;
        
        private ReturnType returnField;
        
        public string Rate {
            get {
                return this.rateField;
            }
            set {
                this.rateField = value;
            }
        }
        
        public ReturnType Return {
            get {
                return this.returnField;
            }
            set {
                this.returnField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class LoadAccessorialType {
        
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
        
        public LoadAccessorialTypeStackable Stackable {
            get {
                return this.stackableField;
            }
            set {
                this.stackableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StackableSpecified {
            get {
                return this.stackableFieldSpecified;
            }
            set {
                this.stackableFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeGuaranteed Guaranteed {
            get {
                return this.guaranteedField;
            }
            set {
                this.guaranteedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GuaranteedSpecified {
            get {
                return this.guaranteedFieldSpecified;
            }
            set {
                this.guaranteedFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeTimeDefinite TimeDefinite {
            get {
                return this.timeDefiniteField;
            }
            set {
                this.timeDefiniteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TimeDefiniteSpecified {
            get {
                return this.timeDefiniteFieldSpecified;
            }
            set {
                this.timeDefiniteFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeExpedited Expedited {
            get {
                return this.expeditedField;
            }
            set {
                this.expeditedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpeditedSpecified {
            get {
                return this.expeditedFieldSpecified;
            }
            set {
                this.expeditedFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeHolidayPickup HolidayPickup {
            get {
                return this.holidayPickupField;
            }
            set {
                this.holidayPickupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HolidayPickupSpecified {
            get {
                return this.holidayPickupFieldSpecified;
            }
            set {
                this.holidayPickupFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeHolidayDelivery HolidayDelivery {
            get {
                return this.holidayDeliveryField;
            }
            set {
                this.holidayDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HolidayDeliverySpecified {
            get {
                return this.holidayDeliveryFieldSpecified;
            }
            set {
                this.holidayDeliveryFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeTradeShowPickup TradeShowPickup {
            get {
                return this.tradeShowPickupField;
            }
            set {
                this.tradeShowPickupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeShowPickupSpecified {
            get {
                return this.tradeShowPickupFieldSpecified;
            }
            set {
                this.tradeShowPickupFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeTradeShowDelivery TradeShowDelivery {
            get {
                return this.tradeShowDeliveryField;
            }
            set {
                this.tradeShowDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeShowDeliverySpecified {
            get {
                return this.tradeShowDeliveryFieldSpecified;
            }
            set {
                this.tradeShowDeliveryFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeWeightDetermination WeightDetermination {
            get {
                return this.weightDeterminationField;
            }
            set {
                this.weightDeterminationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool WeightDeterminationSpecified {
            get {
                return this.weightDeterminationFieldSpecified;
            }
            set {
                this.weightDeterminationFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeBlindShipment BlindShipment {
            get {
                return this.blindShipmentField;
            }
            set {
                this.blindShipmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlindShipmentSpecified {
            get {
                return this.blindShipmentFieldSpecified;
            }
            set {
                this.blindShipmentFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeBlanketService BlanketService {
            get {
                return this.blanketServiceField;
            }
            set {
                this.blanketServiceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BlanketServiceSpecified {
            get {
                return this.blanketServiceFieldSpecified;
            }
            set {
                this.blanketServiceFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeSingleShipment SingleShipment {
            get {
                return this.singleShipmentField;
            }
            set {
                this.singleShipmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SingleShipmentSpecified {
            get {
                return this.singleShipmentFieldSpecified;
            }
            set {
                this.singleShipmentFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeOverDimension OverDimension {
            get {
                return this.overDimensionField;
            }
            set {
                this.overDimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OverDimensionSpecified {
            get {
                return this.overDimensionFieldSpecified;
            }
            set {
                this.overDimensionFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeVolumeShipment VolumeShipment {
            get {
                return this.volumeShipmentField;
            }
            set {
                this.volumeShipmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VolumeShipmentSpecified {
            get {
                return this.volumeShipmentFieldSpecified;
            }
            set {
                this.volumeShipmentFieldSpecified = value;
            }
        }
        
        public LoadAccessorialTypeCustomsInBond CustomsInBond {
            get {
                return this.customsInBondField;
            }
            set {
                this.customsInBondField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class ConsigneeDockAccessorialType {
        
        private ConsigneeDockAccessorialTypeAppointmentRequired appointmentRequiredField;
        
        private bool appointmentRequiredFieldSpecified;
        
        private ConsigneeDockAccessorialTypeInsideDelivery insideDeliveryField;
        
        private bool insideDeliveryFieldSpecified;
        
        private ConsigneeDockAccessorialTypeSortSegregate sortSegregateField;
        
        private bool sortSegregateFieldSpecified;
        
        private ConsigneeDockAccessorialTypePalletJack palletJackField;
        
        private bool palletJackFieldSpecified;
        
        private ConsigneeDockAccessorialTypeResidentialDelivery residentialDeliveryField;
        
        private bool residentialDeliveryFieldSpecified;
        
        private ConsigneeDockAccessorialTypeLiftgateDelivery liftgateDeliveryField;
        
        private bool liftgateDeliveryFieldSpecified;
        
        private ConsigneeDockAccessorialTypeMarkingTagging markingTaggingField;
        
        private bool markingTaggingFieldSpecified;
        
        private ConsigneeDockAccessorialTypeNYCMetro nYCMetroField;
        
        private bool nYCMetroFieldSpecified;
        
        public ConsigneeDockAccessorialTypeAppointmentRequired AppointmentRequired {
            get {
                return this.appointmentRequiredField;
            }
            set {
                this.appointmentRequiredField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AppointmentRequiredSpecified {
            get {
                return this.appointmentRequiredFieldSpecified;
            }
            set {
                this.appointmentRequiredFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeInsideDelivery InsideDelivery {
            get {
                return this.insideDeliveryField;
            }
            set {
                this.insideDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InsideDeliverySpecified {
            get {
                return this.insideDeliveryFieldSpecified;
            }
            set {
                this.insideDeliveryFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeSortSegregate SortSegregate {
            get {
                return this.sortSegregateField;
            }
            set {
                this.sortSegregateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortSegregateSpecified {
            get {
                return this.sortSegregateFieldSpecified;
            }
            set {
                this.sortSegregateFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypePalletJack PalletJack {
            get {
                return this.palletJackField;
            }
            set {
                this.palletJackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PalletJackSpecified {
            get {
                return this.palletJackFieldSpecified;
            }
            set {
                this.palletJackFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeResidentialDelivery ResidentialDelivery {
            get {
                return this.residentialDeliveryField;
            }
            set {
                this.residentialDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ResidentialDeliverySpecified {
            get {
                return this.residentialDeliveryFieldSpecified;
            }
            set {
                this.residentialDeliveryFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeLiftgateDelivery LiftgateDelivery {
            get {
                return this.liftgateDeliveryField;
            }
            set {
                this.liftgateDeliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LiftgateDeliverySpecified {
            get {
                return this.liftgateDeliveryFieldSpecified;
            }
            set {
                this.liftgateDeliveryFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeMarkingTagging MarkingTagging {
            get {
                return this.markingTaggingField;
            }
            set {
                this.markingTaggingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MarkingTaggingSpecified {
            get {
                return this.markingTaggingFieldSpecified;
            }
            set {
                this.markingTaggingFieldSpecified = value;
            }
        }
        
        public ConsigneeDockAccessorialTypeNYCMetro NYCMetro {
            get {
                return this.nYCMetroField;
            }
            set {
                this.nYCMetroField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NYCMetroSpecified {
            get {
                return this.nYCMetroFieldSpecified;
            }
            set {
                this.nYCMetroFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:banyantechnology.com/ezrate")]
    public class ConsigneeType {
        
        private string cityField;
        
        private string stateField;
        
        private string zipcodeField;
        
        private string countryField;
        
        private ConsigneeDockAccessorialType deliveryAccessorialsField;
        
        private ConsigneeTypeDockLimitedAccessType dockLimitedAccessTypeField;
        
        private bool dockLimitedAccessTypeFieldSpecified;
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public string Zipcode {
            get {
                return this.zipcodeField;
            }
            set {
                this.zipcodeField = value;
            }
        }
        
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        public ConsigneeDockAccessorialType DeliveryAccessorials {
            get {
                return this.deliveryAccessorialsField;
            }
            set {
                this.deliveryAccessorialsField = value;
            }
        }
        
        public ConsigneeTypeDockLimitedAccessType DockLimitedAccessType {
            get {
                return this.dockLimitedAccessTypeField;
            }
            set {
                this.dockLimitedAccessTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DockLimitedAccessTypeSpecified {
            get {
                return this.dockLimitedAccessTypeFieldSpecified;
            }
            set {
                this.dockLimitedAccessTypeFieldSpecified = value;
            }
        }
    }
}
