namespace EvlaVia.LA.Banyan.ImportForQuote
{
    using System.Xml.Serialization;
    using EvlaVia.LA.Banyan.PendingImport;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class Banyan
    {
        private Load[] loadField;

        [System.Xml.Serialization.XmlElementAttribute("Load")]
        public Load[] Load
        {
            get
            {
                return this.loadField;
            }
            set
            {
                this.loadField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Load
    {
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
        private string shipViaField;
        private LoadEquipmentType equipmentTypeField;
        private bool equipmentTypeFieldSpecified;
        private double additionalWeightField;
        private double weightTotalField;
        private LoadShipType shipTypeField;
        private LoadPayType payTypeField;
        private string deliveryDateField;
        private string shipWithField;
        private string shipVIAField;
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
        public Load() {
            this.additionalWeightField = ((double)(0));
            this.weightTotalField = ((double)(0));
        }
        public string Username
        {
            get
            {
                return this.usernameField;
            }
            set
            {
                this.usernameField = value;
            }
        }

        public string Password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        public LoadAction Action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ActionSpecified
        {
            get
            {
                return this.actionFieldSpecified;
            }
            set
            {
                this.actionFieldSpecified = value;
            }
        }

        public string ClientRefNum
        {
            get
            {
                return this.clientRefNumField;
            }
            set
            {
                this.clientRefNumField = value;
            }
        }

        public string LoadID
        {
            get
            {
                return this.loadIDField;
            }
            set
            {
                this.loadIDField = value;
            }
        }

        public string error
        {
            get
            {
                return this.errorField;
            }
            set
            {
                this.errorField = value;
            }
        }

        public string CustomerPO
        {
            get
            {
                return this.customerPOField;
            }
            set
            {
                this.customerPOField = value;
            }
        }

        public string BillingID
        {
            get
            {
                return this.billingIDField;
            }
            set
            {
                this.billingIDField = value;
            }
        }

        public string InvoiceID
        {
            get
            {
                return this.invoiceIDField;
            }
            set
            {
                this.invoiceIDField = value;
            }
        }

        public string GenericDescription
        {
            get
            {
                return this.genericDescriptionField;
            }
            set
            {
                this.genericDescriptionField = value;
            }
        }

        public string ShippingQty
        {
            get
            {
                return this.shippingQtyField;
            }
            set
            {
                this.shippingQtyField = value;
            }
        }

        public LoadPackageType PackageType
        {
            get
            {
                return this.packageTypeField;
            }
            set
            {
                this.packageTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PackageTypeSpecified
        {
            get
            {
                return this.packageTypeFieldSpecified;
            }
            set
            {
                this.packageTypeFieldSpecified = value;
            }
        }

        public string ChargeAmount
        {
            get
            {
                return this.chargeAmountField;
            }
            set
            {
                this.chargeAmountField = value;
            }
        }

        public string BOL
        {
            get
            {
                return this.bOLField;
            }
            set
            {
                this.bOLField = value;
            }
        }

        public string ManifestID
        {
            get
            {
                return this.manifestIDField;
            }
            set
            {
                this.manifestIDField = value;
            }
        }

        public LoadIsHazmat IsHazmat
        {
            get
            {
                return this.isHazmatField;
            }
            set
            {
                this.isHazmatField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsHazmatSpecified
        {
            get
            {
                return this.isHazmatFieldSpecified;
            }
            set
            {
                this.isHazmatFieldSpecified = value;
            }
        }

        public string ShipVia
        {
            get
            {
                return this.shipViaField;
            }
            set
            {
                this.shipViaField = value;
            }
        }

        public LoadEquipmentType EquipmentType
        {
            get
            {
                return this.equipmentTypeField;
            }
            set
            {
                this.equipmentTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EquipmentTypeSpecified
        {
            get
            {
                return this.equipmentTypeFieldSpecified;
            }
            set
            {
                this.equipmentTypeFieldSpecified = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(0)]
        public double AdditionalWeight
        {
            get
            {
                return this.additionalWeightField;
            }
            set
            {
                this.additionalWeightField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(0)]
        public double WeightTotal
        {
            get
            {
                return this.weightTotalField;
            }
            set
            {
                this.weightTotalField = value;
            }
        }

        public LoadShipType ShipType
        {
            get
            {
                return this.shipTypeField;
            }
            set
            {
                this.shipTypeField = value;
            }
        }

        public LoadPayType PayType
        {
            get
            {
                return this.payTypeField;
            }
            set
            {
                this.payTypeField = value;
            }
        }

        public string DeliveryDate
        {
            get
            {
                return this.deliveryDateField;
            }
            set
            {
                this.deliveryDateField = value;
            }
        }

        public string ShipWith
        {
            get
            {
                return this.shipWithField;
            }
            set
            {
                this.shipWithField = value;
            }
        }

        public string ShipVIA
        {
            get
            {
                return this.shipVIAField;
            }
            set
            {
                this.shipVIAField = value;
            }
        }

        public string COD
        {
            get
            {
                return this.cODField;
            }
            set
            {
                this.cODField = value;
            }
        }

        public string DeclaredLiability
        {
            get
            {
                return this.declaredLiabilityField;
            }
            set
            {
                this.declaredLiabilityField = value;
            }
        }

        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Service", IsNullable = false)]
        public RateServiceTypeService[] RateServices
        {
            get
            {
                return this.rateServicesField;
            }
            set
            {
                this.rateServicesField = value;
            }
        }

        public ShipperType Shipper
        {
            get
            {
                return this.shipperField;
            }
            set
            {
                this.shipperField = value;
            }
        }

        public ConsigneeType Consignee
        {
            get
            {
                return this.consigneeField;
            }
            set
            {
                this.consigneeField = value;
            }
        }

        public BillingType Billing
        {
            get
            {
                return this.billingField;
            }
            set
            {
                this.billingField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("Product", IsNullable = false)]
        public ProductType[] Products
        {
            get
            {
                return this.productsField;
            }
            set
            {
                this.productsField = value;
            }
        }

        public LoadAccessorialType LoadAccessorials
        {
            get
            {
                return this.loadAccessorialsField;
            }
            set
            {
                this.loadAccessorialsField = value;
            }
        }

        public ShipperDockAccessorialType ShipperDockAccessorials
        {
            get
            {
                return this.shipperDockAccessorialsField;
            }
            set
            {
                this.shipperDockAccessorialsField = value;
            }
        }

        public ConsigneeDockAccessorialType ConsigneeDockAccessorials
        {
            get
            {
                return this.consigneeDockAccessorialsField;
            }
            set
            {
                this.consigneeDockAccessorialsField = value;
            }
        }

        public QuoteType AcceptedQuote
        {
            get
            {
                return this.acceptedQuoteField;
            }
            set
            {
                this.acceptedQuoteField = value;
            }
        }

        public AwardedQuoteDataType AwardedQuoteData
        {
            get
            {
                return this.awardedQuoteDataField;
            }
            set
            {
                this.awardedQuoteDataField = value;
            }
        }

        public DesignateAwardedCarrierType DesignateAwardedCarrier
        {
            get
            {
                return this.designateAwardedCarrierField;
            }
            set
            {
                this.designateAwardedCarrierField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("UserDefined", IsNullable = false)]
        public UserDefinedFieldsTypeUserDefined[] UserDefinedFields
        {
            get
            {
                return this.userDefinedFieldsField;
            }
            set
            {
                this.userDefinedFieldsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class RateServiceTypeService
    {
        private int serviceIDField;
        private bool serviceIDFieldSpecified;
        private RateServiceTypeServiceServiceCode serviceCodeField;
        private RateServiceTypeServiceEquipmentType equipmentTypeField;
        private RateServiceTypeServicePackageType packageTypeField;
        private int shippingQtyField;
        private double additionalWeightField ;
        private double totalWeightField;
        private string specialInstructionsField;
        public RateServiceTypeService() {
            this.additionalWeightField = ((double)(0));
            this.totalWeightField = ((double)(0));
            this.specialInstructionsField = "";
        }
        public int ServiceID
        {
            get
            {
                return this.serviceIDField;
            }
            set
            {
                this.serviceIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ServiceIDSpecified
        {
            get
            {
                return this.serviceIDFieldSpecified;
            }
            set
            {
                this.serviceIDFieldSpecified = value;
            }
        }

        public RateServiceTypeServiceServiceCode ServiceCode
        {
            get
            {
                return this.serviceCodeField;
            }
            set
            {
                this.serviceCodeField = value;
            }
        }

        public RateServiceTypeServiceEquipmentType EquipmentType
        {
            get
            {
                return this.equipmentTypeField;
            }
            set
            {
                this.equipmentTypeField = value;
            }
        }

        public RateServiceTypeServicePackageType PackageType
        {
            get
            {
                return this.packageTypeField;
            }
            set
            {
                this.packageTypeField = value;
            }
        }

        public int ShippingQty
        {
            get
            {
                return this.shippingQtyField;
            }
            set
            {
                this.shippingQtyField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(0)]
        public double AdditionalWeight
        {
            get
            {
                return this.additionalWeightField;
            }
            set
            {
                this.additionalWeightField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute(0)]
        public double TotalWeight
        {
            get
            {
                return this.totalWeightField;
            }
            set
            {
                this.totalWeightField = value;
            }
        }

        [System.ComponentModel.DefaultValueAttribute("")]
        public string SpecialInstructions
        {
            get
            {
                return this.specialInstructionsField;
            }
            set
            {
                this.specialInstructionsField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DesignateAwardedCarrierType
    {
        private string carrierSCACField;
        private DesignateAwardedCarrierTypeServiceCode serviceCodeField;
        private string accountNumberField;
        private string notifyEmailOnErrorField;
        public string CarrierSCAC
        {
            get
            {
                return this.carrierSCACField;
            }
            set
            {
                this.carrierSCACField = value;
            }
        }
        public DesignateAwardedCarrierTypeServiceCode ServiceCode
        {
            get
            {
                return this.serviceCodeField;
            }
            set
            {
                this.serviceCodeField = value;
            }
        }
        public string AccountNumber
        {
            get
            {
                return this.accountNumberField;
            }
            set
            {
                this.accountNumberField = value;
            }
        }
        public string NotifyEmailOnError
        {
            get
            {
                return this.notifyEmailOnErrorField;
            }
            set
            {
                this.notifyEmailOnErrorField = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AwardedQuoteDataType
    {
        private string actualCarrierNameField;
        private string actualPickupDateField;
        private string actualDeliveryDateField;
        private string customerChargeField;
        private string sCACField;
        private string rawPriceField;
        public string ActualCarrierName
        {
            get
            {
                return this.actualCarrierNameField;
            }
            set
            {
                this.actualCarrierNameField = value;
            }
        }
        public string ActualPickupDate
        {
            get
            {
                return this.actualPickupDateField;
            }
            set
            {
                this.actualPickupDateField = value;
            }
        }
        public string ActualDeliveryDate
        {
            get
            {
                return this.actualDeliveryDateField;
            }
            set
            {
                this.actualDeliveryDateField = value;
            }
        }
        public string CustomerCharge
        {
            get
            {
                return this.customerChargeField;
            }
            set
            {
                this.customerChargeField = value;
            }
        }
        public string SCAC
        {
            get
            {
                return this.sCACField;
            }
            set
            {
                this.sCACField = value;
            }
        }
        public string RawPrice
        {
            get
            {
                return this.rawPriceField;
            }
            set
            {
                this.rawPriceField = value;
            }
        }
    }
}
