#pragma warning disable 1591

namespace EvlaVia.Library.Shippers.Banyan.Api {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using ServiceCode = EvlaVia.Library.Shippers.Banyan.Api.Enums.ServiceCodes;
    using ShipType = EvlaVia.Library.Shippers.Banyan.Api.Enums.ShipTypes;
    using PayType = EvlaVia.Library.Shippers.Banyan.Api.Enums.PayTypes;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class Quote {
        
        private int loadIDField;

        private int quoteIDField;
        
        private string carrierNameField;
        
        private string sCACField;
        
        private string thirdPartyNameField;
        
        private string thirdPartySCACField;
        
        private string serviceIDField;
        
        private PriceBreakout rawPriceField;
        
        private PriceBreakout carrierPriceField;
        
        private PriceBreakout customerPriceField;

        private int transitTimeField;
        
        private string quoteNumberField;
        
        private string carrierPersonField;
        
        private string carrierNoteField;

        private System.DateTime datestampField;

        private bool interlineField;

        private bool acceptedField;

        private Currency currencyTypeField;
        
        private ServiceCode serviceField;
        
        /// <remarks/>
        public int LoadID {
            get {
                return this.loadIDField;
            }
            set {
                this.loadIDField = value;
            }
        }
        
        /// <remarks/>
        public int QuoteID {
            get {
                return this.quoteIDField;
            }
            set {
                this.quoteIDField = value;
            }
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
        public string SCAC {
            get {
                return this.sCACField;
            }
            set {
                this.sCACField = value;
            }
        }
        
        /// <remarks/>
        public string ThirdPartyName {
            get {
                return this.thirdPartyNameField;
            }
            set {
                this.thirdPartyNameField = value;
            }
        }
        
        /// <remarks/>
        public string ThirdPartySCAC {
            get {
                return this.thirdPartySCACField;
            }
            set {
                this.thirdPartySCACField = value;
            }
        }
        
        /// <remarks/>
        public string ServiceID {
            get {
                return this.serviceIDField;
            }
            set {
                this.serviceIDField = value;
            }
        }
        
        /// <remarks/>
        public PriceBreakout RawPrice {
            get {
                return this.rawPriceField;
            }
            set {
                this.rawPriceField = value;
            }
        }
        
        /// <remarks/>
        public PriceBreakout CarrierPrice {
            get {
                return this.carrierPriceField;
            }
            set {
                this.carrierPriceField = value;
            }
        }
        
        /// <remarks/>
        public PriceBreakout CustomerPrice {
            get {
                return this.customerPriceField;
            }
            set {
                this.customerPriceField = value;
            }
        }
        
        /// <remarks/>
        public int TransitTime {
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
        public string CarrierPerson {
            get {
                return this.carrierPersonField;
            }
            set {
                this.carrierPersonField = value;
            }
        }
        
        /// <remarks/>
        public string CarrierNote {
            get {
                return this.carrierNoteField;
            }
            set {
                this.carrierNoteField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Datestamp {
            get {
                return this.datestampField;
            }
            set {
                this.datestampField = value;
            }
        }
        
        /// <remarks/>
        public bool Interline {
            get {
                return this.interlineField;
            }
            set {
                this.interlineField = value;
            }
        }
        
        /// <remarks/>
        public bool Accepted {
            get {
                return this.acceptedField;
            }
            set {
                this.acceptedField = value;
            }
        }
        
        /// <remarks/>
        internal Currency CurrencyType {
            get {
                return this.currencyTypeField;
            }
            set {
                this.currencyTypeField = value;
            }
        }
        
        /// <remarks/>
        public ServiceCode Service {
            get {
                return this.serviceField;
            }
            set {
                this.serviceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class PriceBreakout {
        
        private System.Nullable<decimal> netPriceField;
        
        private System.Nullable<decimal> freightChargeField;
        
        private System.Nullable<decimal> discountAmountField;
        
        private System.Nullable<decimal> fuelSurchargeField;
        
        private System.Nullable<decimal> minimumField;
        
        private System.Nullable<decimal> grossChargeField;
        
        private System.Nullable<decimal> tariffField;
        
        private System.Nullable<decimal> interlineField;
        
        private System.Nullable<decimal> accessorialChargesField;
        
        private System.Nullable<decimal> otherChargesField;
        
        private QuoteCharge[] chargesField;
        
        private System.Nullable<decimal> markupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> NetPrice {
            get {
                return this.netPriceField;
            }
            set {
                this.netPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FreightCharge {
            get {
                return this.freightChargeField;
            }
            set {
                this.freightChargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> DiscountAmount {
            get {
                return this.discountAmountField;
            }
            set {
                this.discountAmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> FuelSurcharge {
            get {
                return this.fuelSurchargeField;
            }
            set {
                this.fuelSurchargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Minimum {
            get {
                return this.minimumField;
            }
            set {
                this.minimumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> GrossCharge {
            get {
                return this.grossChargeField;
            }
            set {
                this.grossChargeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Tariff {
            get {
                return this.tariffField;
            }
            set {
                this.tariffField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Interline {
            get {
                return this.interlineField;
            }
            set {
                this.interlineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> AccessorialCharges {
            get {
                return this.accessorialChargesField;
            }
            set {
                this.accessorialChargesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> OtherCharges {
            get {
                return this.otherChargesField;
            }
            set {
                this.otherChargesField = value;
            }
        }
        
        /// <remarks/>
        public QuoteCharge[] Charges {
            get {
                return this.chargesField;
            }
            set {
                this.chargesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Markup {
            get {
                return this.markupField;
            }
            set {
                this.markupField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class QuoteCharge {
        
        private string nameField;
        
        private System.Nullable<decimal> amountField;
        
        private string codeField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<decimal> Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        /// <remarks/>
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class Note {
        
        private string textField;
        
        private string userField;

        private System.DateTime dateStampField;

        /// <remarks/>
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        /// <remarks/>
        public string User {
            get {
                return this.userField;
            }
            set {
                this.userField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime DateStamp {
            get {
                return this.dateStampField;
            }
            set {
                this.dateStampField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class Ezrate_Response {
        
        private Ezrate_Request loadField;
        
        private Quote[] quotesField;
        
        private Note[] notesField;

        private bool ratingCompleteField;
        
        private string errorMessageField;
        
        /// <remarks/>
        public Ezrate_Request Load {
            get {
                return this.loadField;
            }
            set {
                this.loadField = value;
            }
        }
        
        /// <remarks/>
        public Quote[] Quotes {
            get {
                return this.quotesField;
            }
            set {
                this.quotesField = value;
            }
        }
        
        /// <remarks/>
        public Note[] Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        /// <remarks/>
        public bool RatingComplete {
            get {
                return this.ratingCompleteField;
            }
            set {
                this.ratingCompleteField = value;
            }
        }
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    public partial class Ezrate_Request : Ezrate {
        
        private AuthenticationData authenticationDataField;
        
        /// <remarks/>
        public AuthenticationData AuthenticationData {
            get {
                return this.authenticationDataField;
            }
            set {
                this.authenticationDataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.banyantechnology.com/Services/ConnectivityPlatform/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Ezrate_Request))]
    public partial class Ezrate {
        
        private Load loadinfoField;
        
        private RateServices[] rateServicesField;
        
        private string shipperCityField;
        
        private string shipperStateField;
        
        private string shipperZipcodeField;
        
        private string shipperCountryCodeField;

        private string shipperCountryNameField;
        
        private string consigneeCityField;
        
        private string consigneeStateField;
        
        private string consigneeZipcodeField;
        
        private string consigneeCountryCodeField;

        private string consigneeCountryNameField;
        
        private ShipType shipTypeField;
        
        private PayType payTypeField;
        
        private PackageInfo packageInfoField;
        
        private Product[] productsField;
        
        private ShipperAccessorials shipperAccessorialsField;
        
        private ConsigneeAccessorials consigneeAccessorialsField;
        
        private LoadAccessorials loadAccessorialsField;
        
        private UserDefined[] userDefinedField;
        
        private ReferenceField[] referenceFieldField;
        
        /// <remarks/>
        public Load Loadinfo {
            get {
                return this.loadinfoField;
            }
            set {
                this.loadinfoField = value;
            }
        }
        
        /// <remarks/>
        public RateServices[] RateServices {
            get {
                return this.rateServicesField;
            }
            set {
                this.rateServicesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShipperCity {
            get {
                return this.shipperCityField;
            }
            set {
                this.shipperCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShipperState {
            get {
                return this.shipperStateField;
            }
            set {
                this.shipperStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShipperZipcode {
            get {
                return this.shipperZipcodeField;
            }
            set {
                this.shipperZipcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ShipperCountryCode {
            get {
                return this.shipperCountryCodeField;
            }
            set {
                this.shipperCountryCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ShipperCountryName {
            get {
                return this.shipperCountryNameField;
            }
            set {
                this.shipperCountryNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConsigneeCity {
            get {
                return this.consigneeCityField;
            }
            set {
                this.consigneeCityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConsigneeState {
            get {
                return this.consigneeStateField;
            }
            set {
                this.consigneeStateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConsigneeZipcode {
            get {
                return this.consigneeZipcodeField;
            }
            set {
                this.consigneeZipcodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ConsigneeCountryCode {
            get {
                return this.consigneeCountryCodeField;
            }
            set {
                this.consigneeCountryCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ConsigneeCountryName {
            get {
                return this.consigneeCountryNameField;
            }
            set {
                this.consigneeCountryNameField = value;
            }
        }
        
        /// <remarks/>
        public ShipType ShipType {
            get {
                return this.shipTypeField;
            }
            set {
                this.shipTypeField = value;
            }
        }
        
        /// <remarks/>
        public PayType PayType {
            get {
                return this.payTypeField;
            }
            set {
                this.payTypeField = value;
            }
        }
        
        /// <remarks/>
        public PackageInfo PackageInfo {
            get {
                return this.packageInfoField;
            }
            set {
                this.packageInfoField = value;
            }
        }
        
        /// <remarks/>
        public Product[] Products {
            get {
                return this.productsField;
            }
            set {
                this.productsField = value;
            }
        }
        
        /// <remarks/>
        public ShipperAccessorials ShipperAccessorials {
            get {
                return this.shipperAccessorialsField;
            }
            set {
                this.shipperAccessorialsField = value;
            }
        }
        
        /// <remarks/>
        public ConsigneeAccessorials ConsigneeAccessorials {
            get {
                return this.consigneeAccessorialsField;
            }
            set {
                this.consigneeAccessorialsField = value;
            }
        }
        
        /// <remarks/>
        public LoadAccessorials LoadAccessorials {
            get {
                return this.loadAccessorialsField;
            }
            set {
                this.loadAccessorialsField = value;
            }
        }
        
        /// <remarks/>
        public UserDefined[] UserDefined {
            get {
                return this.userDefinedField;
            }
            set {
                this.userDefinedField = value;
            }
        }
        
        /// <remarks/>
        public ReferenceField[] ReferenceField {
            get {
                return this.referenceFieldField;
            }
            set {
                this.referenceFieldField = value;
            }
        }
    }
}

#pragma warning restore 1591
