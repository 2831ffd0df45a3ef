namespace EvlaVia.Library.Shippers.Banyan.Api {
    using System.Xml.Serialization;
    using ShipType = EvlaVia.Library.Shippers.Banyan.Api.Enums.ShipTypes;
    using PayType = EvlaVia.Library.Shippers.Banyan.Api.Enums.PayTypes;
    using ServiceCode = EvlaVia.Library.Shippers.Banyan.Api.Enums.ServiceCodes;
    using PackageType = EvlaVia.Library.Shippers.Banyan.Api.Enums.PackageTypes;
    using EquipmentType = EvlaVia.Library.Shippers.Banyan.Api.Enums.EquipmentTypes;
    using FreightClass = EvlaVia.Library.Shippers.Banyan.Api.Enums.FreightClasses;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportBook_Request))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UpdateLoad_Request))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FullLoad_Request))]
    public class FullLoad {
        
        private Load loadinfoField;
        
        private BillTo billToField;
        
        private RateServices[] rateServicesField;
        
        private BanyanApiShipper shipperField;
        
        private Consignee consigneeField;
        
        private PackageInfo packageInfoField;
        
        private Product[] productsField;
        
        private ShipperAccessorials shipperAccessorialsField;
        
        private ConsigneeAccessorials consigneeAccessorialsField;
        
        private LoadAccessorials loadAccessorialsField;
        
        private UserDefined[] userDefinedField;
        
        private ReferenceField[] referenceFieldField;
        
        public Load Loadinfo {
            get {
                return this.loadinfoField;
            }
            set {
                this.loadinfoField = value;
            }
        }
        
        public BillTo BillTo {
            get {
                return this.billToField;
            }
            set {
                this.billToField = value;
            }
        }
        
        public RateServices[] RateServices {
            get {
                return this.rateServicesField;
            }
            set {
                this.rateServicesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Shipper")]
        public BanyanApiShipper BanyanApiShipper {
            get {
                return this.shipperField;
            }
            set {
                this.shipperField = value;
            }
        }
        
        public Consignee Consignee {
            get {
                return this.consigneeField;
            }
            set {
                this.consigneeField = value;
            }
        }
        
        public PackageInfo PackageInfo {
            get {
                return this.packageInfoField;
            }
            set {
                this.packageInfoField = value;
            }
        }
        
        public Product[] Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
        
        public ShipperAccessorials ShipperAccessorials {
            get {
                return this.shipperAccessorialsField;
            }
            set {
                this.shipperAccessorialsField = value;
            }
        }
        
        public ConsigneeAccessorials ConsigneeAccessorials {
            get {
                return this.consigneeAccessorialsField;
            }
            set {
                this.consigneeAccessorialsField = value;
            }
        }
        
        public LoadAccessorials LoadAccessorials {
            get {
                return this.loadAccessorialsField;
            }
            set {
                this.loadAccessorialsField = value;
            }
        }
        
        public UserDefined[] UserDefined {
            get {
                return this.userDefinedField;
            }
            set {
                this.userDefinedField = value;
            }
        }
        
        public ReferenceField[] ReferenceField {
            get {
                return this.referenceFieldField;
            }
            set {
                this.referenceFieldField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImportBook_Request))]
    public class FullLoad_Request : FullLoad {
        
        private AuthenticationData authenticationDataField;
        
        public AuthenticationData AuthenticationData {
            get {
                return this.authenticationDataField;
            }
            set {
                this.authenticationDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class AuthenticationData {
        
        private string usernameField;
        
        private string passwordField;
        
        private string clientRefNumField;
        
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
        
        public string ClientRefNum {
            get {
                return this.clientRefNumField;
            }
            set {
                this.clientRefNumField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class FullLoad_Response {
        
        private FullLoad_Request loadField;
        
        private Quote[] quotesField;
        
        private Note[] notesField;
        
        private bool ratingCompleteField;
        
        private string errorMessageField;
        
        public FullLoad_Request Load {
            get {
                return this.loadField;
            }
            set {
                this.loadField = value;
            }
        }
        
        public Quote[] Quotes {
            get {
                return this.quotesField;
            }
            set {
                this.quotesField = value;
            }
        }
        
        public Note[] Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        public bool RatingComplete {
            get {
                return this.ratingCompleteField;
            }
            set {
                this.ratingCompleteField = value;
            }
        }
        
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class ImportBook_Request : FullLoad_Request {
        
        private System.DateTime pickupDateTimeField;
        
        private string bOLNumberField;
        
        private bool dispatchLoadField;
        
        private bool dispatchOverrideField;
        
        private bool submitPickupField;
        
        private string proNumberField;
        
        private string actualCarrierNameField;
        
        private ManualQuote quoteInformationField;
        
        public System.DateTime PickupDateTime {
            get {
                return this.pickupDateTimeField;
            }
            set {
                this.pickupDateTimeField = value;
            }
        }
        
        public string BOLNumber {
            get {
                return this.bOLNumberField;
            }
            set {
                this.bOLNumberField = value;
            }
        }
        
        public bool DispatchLoad {
            get {
                return this.dispatchLoadField;
            }
            set {
                this.dispatchLoadField = value;
            }
        }
        
        public bool DispatchOverride {
            get {
                return this.dispatchOverrideField;
            }
            set {
                this.dispatchOverrideField = value;
            }
        }
        
        public bool SubmitPickup {
            get {
                return this.submitPickupField;
            }
            set {
                this.submitPickupField = value;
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
        
        public string ActualCarrierName {
            get {
                return this.actualCarrierNameField;
            }
            set {
                this.actualCarrierNameField = value;
            }
        }
        
        public ManualQuote QuoteInformation {
            get {
                return this.quoteInformationField;
            }
            set {
                this.quoteInformationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class Load {
        
        private System.Nullable<int> loadIDField;
        
        private string manifestIDField;
        
        private string bOLNumberField;
        
        private string customerPOField;
        
        private string invoiceIDField;
        
        private string billingIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> LoadID {
            get {
                return this.loadIDField;
            }
            set {
                this.loadIDField = value;
            }
        }
        
        public string ManifestID {
            get {
                return this.manifestIDField;
            }
            set {
                this.manifestIDField = value;
            }
        }
        
        public string BOLNumber {
            get {
                return this.bOLNumberField;
            }
            set {
                this.bOLNumberField = value;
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
        
        public string InvoiceID {
            get {
                return this.invoiceIDField;
            }
            set {
                this.invoiceIDField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class BillTo {
        
        private string nameField;
        
        private string noteField;
        
        private ShipType shipTypeField;
        
        private PayType payTypeField;
        
        private bool useDefaultBillToField;
        
        private Address addressInfoField;
        
        private Contact contactInfoField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        public ShipType ShipType {
            get {
                return this.shipTypeField;
            }
            set {
                this.shipTypeField = value;
            }
        }
        
        public PayType PayType {
            get {
                return this.payTypeField;
            }
            set {
                this.payTypeField = value;
            }
        }
        
        public bool UseDefaultBillTo {
            get {
                return this.useDefaultBillToField;
            }
            set {
                this.useDefaultBillToField = value;
            }
        }
        
        public Address AddressInfo {
            get {
                return this.addressInfoField;
            }
            set {
                this.addressInfoField = value;
            }
        }
        
        public Contact ContactInfo {
            get {
                return this.contactInfoField;
            }
            set {
                this.contactInfoField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class Address {
        
        private string address1Field;
        
        private string address2Field;
        
        private string cityField;
        
        private string countryNameField;
        
        private string countryCodeField;
        
        private string stateField;
        
        private string zipcodeField;
        
        private string locationNameField;
        
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                this.address1Field = value;
            }
        }
        
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                this.address2Field = value;
            }
        }
        
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        public string CountryName {
            get {
                return this.countryNameField;
            }
            set {
                this.countryNameField = value;
            }
        }
        
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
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
        
        public string LocationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class Contact {
        
        private string firstNameField;
        
        private string lastNameField;
        
        private string contactNameField;
        
        private string phoneField;
        
        private string phoneExtField;
        
        private string faxField;
        
        private string emailField;
        
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
            }
        }
        
        public string LastName {
            get {
                return this.lastNameField;
            }
            set {
                this.lastNameField = value;
            }
        }
        
        public string ContactName {
            get {
                return this.contactNameField;
            }
            set {
                this.contactNameField = value;
            }
        }
        
        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }
        
        public string PhoneExt {
            get {
                return this.phoneExtField;
            }
            set {
                this.phoneExtField = value;
            }
        }
        
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class RateServices {
        
        private ServiceCode serviceCodeField;
        
        private int shippingQtyField;
        
        private PackageType packageTypeField;
        
        private EquipmentType equipmentTypeField;
        
        private decimal additionalWeightField;
        
        private string specialInstructionsField;
        
        public ServiceCode ServiceCode {
            get {
                return this.serviceCodeField;
            }
            set {
                this.serviceCodeField = value;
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
        
        public PackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        public EquipmentType EquipmentType {
            get {
                return this.equipmentTypeField;
            }
            set {
                this.equipmentTypeField = value;
            }
        }
        
        public decimal AdditionalWeight {
            get {
                return this.additionalWeightField;
            }
            set {
                this.additionalWeightField = value;
            }
        }
        
        public string SpecialInstructions {
            get {
                return this.specialInstructionsField;
            }
            set {
                this.specialInstructionsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class BanyanApiShipper : Location {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BanyanApiShipper))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Consignee))]
    public class Location {
        
        private Contact contactInfoField;
        
        private Address addressInfoField;
        
        private string companyNameField;
        
        private string noteField;
        
        private string companyIDField;
        
        private string locationNameField;
        
        private string vendorIDField;
        
        private string dCRefNumField;
        
        private Dock dockField;
        
        public Contact ContactInfo {
            get {
                return this.contactInfoField;
            }
            set {
                this.contactInfoField = value;
            }
        }
        
        public Address AddressInfo {
            get {
                return this.addressInfoField;
            }
            set {
                this.addressInfoField = value;
            }
        }
        
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
        
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        public string CompanyID {
            get {
                return this.companyIDField;
            }
            set {
                this.companyIDField = value;
            }
        }
        
        public string LocationName {
            get {
                return this.locationNameField;
            }
            set {
                this.locationNameField = value;
            }
        }
        
        public string VendorID {
            get {
                return this.vendorIDField;
            }
            set {
                this.vendorIDField = value;
            }
        }
        
        public string DCRefNum {
            get {
                return this.dCRefNumField;
            }
            set {
                this.dCRefNumField = value;
            }
        }
        
        public Dock Dock {
            get {
                return this.dockField;
            }
            set {
                this.dockField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class Dock {
        
        private string nameField;
        
        private string noteField;
        
        private System.Nullable<System.DateTime> openTimeField;
        
        private System.Nullable<System.DateTime> shipmentDateTimeField;
        
        private System.Nullable<System.DateTime> closeTimeField;
        
        private string confirmationNumberField;
        
        private System.Nullable<bool> fCFSField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> OpenTime {
            get {
                return this.openTimeField;
            }
            set {
                this.openTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> ShipmentDateTime {
            get {
                return this.shipmentDateTimeField;
            }
            set {
                this.shipmentDateTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> CloseTime {
            get {
                return this.closeTimeField;
            }
            set {
                this.closeTimeField = value;
            }
        }
        
        public string ConfirmationNumber {
            get {
                return this.confirmationNumberField;
            }
            set {
                this.confirmationNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<bool> FCFS {
            get {
                return this.fCFSField;
            }
            set {
                this.fCFSField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class Consignee : Location {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class PackageInfo {
        
        private System.Nullable<decimal> cODAmountField;
        
        private System.Nullable<decimal> declaredLiabilityField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CODAmount {
            get {
                return this.cODAmountField;
            }
            set {
                this.cODAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> DeclaredLiability {
            get {
                return this.declaredLiabilityField;
            }
            set {
                this.declaredLiabilityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class Product {
        
        private int quantityField;
        
        private PackageType packageTypeField;
        
        private decimal weightField;
        
        private FreightClass classField;
        
        private string nMFCField;
        
        private string sKUField;
        
        private bool isHazmatField;
        
        private string hazmatPhoneNumberField;
        
        private string hazmatPhoneExtField;
        
        private string descriptionField;
        
        private decimal lengthField;
        
        private decimal widthField;
        
        private decimal heightField;
        
        private UOM uOMField;
        
        private int sortOrderField;
        
        private string referenceNumberField;
        
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
            }
        }
        
        public PackageType PackageType {
            get {
                return this.packageTypeField;
            }
            set {
                this.packageTypeField = value;
            }
        }
        
        public decimal Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
            }
        }
        
        public FreightClass Class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        public string NMFC {
            get {
                return this.nMFCField;
            }
            set {
                this.nMFCField = value;
            }
        }
        
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
            }
        }
        
        public bool IsHazmat {
            get {
                return this.isHazmatField;
            }
            set {
                this.isHazmatField = value;
            }
        }
        
        public string HazmatPhoneNumber {
            get {
                return this.hazmatPhoneNumberField;
            }
            set {
                this.hazmatPhoneNumberField = value;
            }
        }
        
        public string HazmatPhoneExt {
            get {
                return this.hazmatPhoneExtField;
            }
            set {
                this.hazmatPhoneExtField = value;
            }
        }
        
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public decimal Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        public decimal Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        public decimal Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        internal UOM UOM {
            get {
                return this.uOMField;
            }
            set {
                this.uOMField = value;
            }
        }
        
        public int SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        public string ReferenceNumber {
            get {
                return this.referenceNumberField;
            }
            set {
                this.referenceNumberField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class ShipperAccessorials {
        
        private bool appointmentRequiredField;
        
        private bool insidePickupField;
        
        private bool sortSegregateField;
        
        private bool palletJackField;
        
        private bool residentialPickupField;
        
        private bool liftgatePickupField;
        
        private bool markingTaggingField;
        
        private bool tradeShowPickupField;
        
        private bool nYCMetroField;
        
        private string limitedAccessTypeField;
        
        public bool AppointmentRequired {
            get {
                return this.appointmentRequiredField;
            }
            set {
                this.appointmentRequiredField = value;
            }
        }
        
        public bool InsidePickup {
            get {
                return this.insidePickupField;
            }
            set {
                this.insidePickupField = value;
            }
        }
        
        public bool SortSegregate {
            get {
                return this.sortSegregateField;
            }
            set {
                this.sortSegregateField = value;
            }
        }
        
        public bool PalletJack {
            get {
                return this.palletJackField;
            }
            set {
                this.palletJackField = value;
            }
        }
        
        public bool ResidentialPickup {
            get {
                return this.residentialPickupField;
            }
            set {
                this.residentialPickupField = value;
            }
        }
        
        public bool LiftgatePickup {
            get {
                return this.liftgatePickupField;
            }
            set {
                this.liftgatePickupField = value;
            }
        }
        
        public bool MarkingTagging {
            get {
                return this.markingTaggingField;
            }
            set {
                this.markingTaggingField = value;
            }
        }
        
        public bool TradeShowPickup {
            get {
                return this.tradeShowPickupField;
            }
            set {
                this.tradeShowPickupField = value;
            }
        }
        
        public bool NYCMetro {
            get {
                return this.nYCMetroField;
            }
            set {
                this.nYCMetroField = value;
            }
        }
        
        public string LimitedAccessType {
            get {
                return this.limitedAccessTypeField;
            }
            set {
                this.limitedAccessTypeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public class ManualQuote {
        
        private System.Nullable<int> quoteIDField;
        
        private string sCACField;
        
        private System.Nullable<int> transitTimeField;
        
        private decimal totalChargeField;
        
        private System.Nullable<decimal> freightChargeField;
        
        private System.Nullable<decimal> fuelSurchargeField;
        
        private System.Nullable<decimal> discountPercentageField;
        
        private System.Nullable<decimal> discountAmountField;
        
        private System.Nullable<decimal> accessorialFeesField;
        
        private System.Nullable<decimal> minumumField;
        
        private System.Nullable<decimal> grossChargeField;
        
        private System.Nullable<decimal> otherChargesField;
        
        private string tariffField;
        
        private bool interlineField;
        
        private System.Nullable<int> milesField;
        
        private string quoteNumberField;
        
        private string accountNumberField;
        
        private System.Nullable<decimal> carrierPriceField;
        
        private System.Nullable<decimal> customerPriceField;
        
        private string noteField;
        
        private Currency currencyIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> QuoteID {
            get {
                return this.quoteIDField;
            }
            set {
                this.quoteIDField = value;
            }
        }
        
        public string SCAC {
            get {
                return this.sCACField;
            }
            set {
                this.sCACField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> TransitTime {
            get {
                return this.transitTimeField;
            }
            set {
                this.transitTimeField = value;
            }
        }
        
        public decimal TotalCharge {
            get {
                return this.totalChargeField;
            }
            set {
                this.totalChargeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FreightCharge {
            get {
                return this.freightChargeField;
            }
            set {
                this.freightChargeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FuelSurcharge {
            get {
                return this.fuelSurchargeField;
            }
            set {
                this.fuelSurchargeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> DiscountPercentage {
            get {
                return this.discountPercentageField;
            }
            set {
                this.discountPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> DiscountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                this.discountAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> AccessorialFees {
            get {
                return this.accessorialFeesField;
            }
            set {
                this.accessorialFeesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Minumum {
            get {
                return this.minumumField;
            }
            set {
                this.minumumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> GrossCharge {
            get {
                return this.grossChargeField;
            }
            set {
                this.grossChargeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OtherCharges {
            get {
                return this.otherChargesField;
            }
            set {
                this.otherChargesField = value;
            }
        }
        
        public string Tariff {
            get {
                return this.tariffField;
            }
            set {
                this.tariffField = value;
            }
        }
        
        public bool Interline {
            get {
                return this.interlineField;
            }
            set {
                this.interlineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> Miles {
            get {
                return this.milesField;
            }
            set {
                this.milesField = value;
            }
        }
        
        public string QuoteNumber {
            get {
                return this.quoteNumberField;
            }
            set {
                this.quoteNumberField = value;
            }
        }
        
        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CarrierPrice {
            get {
                return this.carrierPriceField;
            }
            set {
                this.carrierPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> CustomerPrice {
            get {
                return this.customerPriceField;
            }
            set {
                this.customerPriceField = value;
            }
        }
        
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        internal Currency CurrencyID {
            get {
                return this.currencyIDField;
            }
            set {
                this.currencyIDField = value;
            }
        }
    }
}
