namespace EvlaVia.LA.Banyan.QuoteExportResult {


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Result {
        
        private string errorField;
        
        private int completedField;
        
        private bool completedFieldSpecified;
        
        private Quotes quotesField;
        
        private Note[] notesField;

        private UserDefinedFieldsTypeUserDefined[] userDefinedFieldsField;

        /// <remarks/>
        public string Error {
            get {
                return this.errorField;
            }
            set {
                this.errorField = value;
            }
        }
        
        /// <remarks/>
        public int Completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CompletedSpecified {
            get {
                return this.completedFieldSpecified;
            }
            set {
                this.completedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public Quotes Quotes {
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
    public partial class Quotes {
        
        private Quote[] quoteField;
        
        private string loadIDField;
        
        /// <remarks/>
        public Quotes() {
            this.loadIDField = "";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Quote", IsNullable=true)]
        public Quote[] Quote {
            get {
                return this.quoteField;
            }
            set {
                this.quoteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string LoadID {
            get {
                return this.loadIDField;
            }
            set {
                this.loadIDField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Quote {
        
        private string carrierNameField;
        
        private string sCACField;
        
        private string quoteIDField;
        
        private string modeField;
        
        private int serviceIDField;
        
        private double customerPriceField;
        
        private bool customerPriceFieldSpecified;
        
        private double carrierPriceField;
        
        private bool carrierPriceFieldSpecified;
        
        private double rawPriceField;
        
        private bool rawPriceFieldSpecified;
        
        private int transitTimeField;
        
        private string quoteNumberField;
        
        private string carrierPersonField;
        
        private string carrierNoteField;
        
        private string dateStampField;
        
        private string acceptedField;

        private AdditionalInfo additionalInfoField;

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
        public string QuoteID {
            get {
                return this.quoteIDField;
            }
            set {
                this.quoteIDField = value;
            }
        }
        
        /// <remarks/>
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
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
        public double CustomerPrice {
            get {
                return this.customerPriceField;
            }
            set {
                this.customerPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomerPriceSpecified {
            get {
                return this.customerPriceFieldSpecified;
            }
            set {
                this.customerPriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double CarrierPrice {
            get {
                return this.carrierPriceField;
            }
            set {
                this.carrierPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CarrierPriceSpecified {
            get {
                return this.carrierPriceFieldSpecified;
            }
            set {
                this.carrierPriceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public double RawPrice {
            get {
                return this.rawPriceField;
            }
            set {
                this.rawPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RawPriceSpecified {
            get {
                return this.rawPriceFieldSpecified;
            }
            set {
                this.rawPriceFieldSpecified = value;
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
        public string DateStamp {
            get {
                return this.dateStampField;
            }
            set {
                this.dateStampField = value;
            }
        }
        
        /// <remarks/>
        public string Accepted {
            get {
                return this.acceptedField;
            }
            set {
                this.acceptedField = value;
            }
        }
        
        /// <remarks/>
        public AdditionalInfo AdditionalInfo {
            get {
                return this.additionalInfoField;
            }
            set {
                this.additionalInfoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class AdditionalInfo {
        
        private System.Xml.XmlElement[] anyField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement[] Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Note {

        private string bodyField;

        private string userField;

        private string dateStampField;

        /// <remarks/>
        public string Body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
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
        public string DateStamp {
            get {
                return this.dateStampField;
            }
            set {
                this.dateStampField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public partial class UserDefinedFieldsTypeUserDefined {
        
        private string nameField;
        
        private string valueField;
        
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
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
