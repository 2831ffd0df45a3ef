namespace EvlaVia.Library.PurolatorService.Sandbox {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LTLOrderRequestV3))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class OrderRequestV3 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string orderNumberField;
        
        private System.DateTime shipDateField;
        
        private string shipMethodField;
        
        private string[] specialServicesField;
        
        private string billingOptionField;
        
        private string billingAccountField;
        
        private string labelTypeField;
        
        private Address shipFromAddressField;
        
        private Address shipToAddressField;
        
        private Address billingAccountAddressField;
        
        private decimal declaredValueField;
        
        private string currencyField;
        
        private string partnerIDField;
        
        private string noteField;
        
        private string pONumberField;
        
        private string ref1Field;
        
        private string ref2Field;
        
        private string ref3Field;
        
        private string ref4Field;
        
        private string ref5Field;
        
        private KeyValueStrings[] additionalOptionsField;
        
        private RequestPackageV3[] packagesField;
        
        private RequestItemV3[] itemsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CredentialInfo Credentials {
            get {
                return this.credentialsField;
            }
            set {
                this.credentialsField = value;
                this.RaisePropertyChanged("Credentials");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string OrderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                this.orderNumberField = value;
                this.RaisePropertyChanged("OrderNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ShipDate {
            get {
                return this.shipDateField;
            }
            set {
                this.shipDateField = value;
                this.RaisePropertyChanged("ShipDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ShipMethod {
            get {
                return this.shipMethodField;
            }
            set {
                this.shipMethodField = value;
                this.RaisePropertyChanged("ShipMethod");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public string[] SpecialServices {
            get {
                return this.specialServicesField;
            }
            set {
                this.specialServicesField = value;
                this.RaisePropertyChanged("SpecialServices");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string BillingOption {
            get {
                return this.billingOptionField;
            }
            set {
                this.billingOptionField = value;
                this.RaisePropertyChanged("BillingOption");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string BillingAccount {
            get {
                return this.billingAccountField;
            }
            set {
                this.billingAccountField = value;
                this.RaisePropertyChanged("BillingAccount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string LabelType {
            get {
                return this.labelTypeField;
            }
            set {
                this.labelTypeField = value;
                this.RaisePropertyChanged("LabelType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public Address ShipFromAddress {
            get {
                return this.shipFromAddressField;
            }
            set {
                this.shipFromAddressField = value;
                this.RaisePropertyChanged("ShipFromAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public Address ShipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                this.shipToAddressField = value;
                this.RaisePropertyChanged("ShipToAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public Address BillingAccountAddress {
            get {
                return this.billingAccountAddressField;
            }
            set {
                this.billingAccountAddressField = value;
                this.RaisePropertyChanged("BillingAccountAddress");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal DeclaredValue {
            get {
                return this.declaredValueField;
            }
            set {
                this.declaredValueField = value;
                this.RaisePropertyChanged("DeclaredValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string PartnerID {
            get {
                return this.partnerIDField;
            }
            set {
                this.partnerIDField = value;
                this.RaisePropertyChanged("PartnerID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("Note");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string PONumber {
            get {
                return this.pONumberField;
            }
            set {
                this.pONumberField = value;
                this.RaisePropertyChanged("PONumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public string Ref1 {
            get {
                return this.ref1Field;
            }
            set {
                this.ref1Field = value;
                this.RaisePropertyChanged("Ref1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string Ref2 {
            get {
                return this.ref2Field;
            }
            set {
                this.ref2Field = value;
                this.RaisePropertyChanged("Ref2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string Ref3 {
            get {
                return this.ref3Field;
            }
            set {
                this.ref3Field = value;
                this.RaisePropertyChanged("Ref3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public string Ref4 {
            get {
                return this.ref4Field;
            }
            set {
                this.ref4Field = value;
                this.RaisePropertyChanged("Ref4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string Ref5 {
            get {
                return this.ref5Field;
            }
            set {
                this.ref5Field = value;
                this.RaisePropertyChanged("Ref5");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=21)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=22)]
        public RequestPackageV3[] Packages {
            get {
                return this.packagesField;
            }
            set {
                this.packagesField = value;
                this.RaisePropertyChanged("Packages");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=23)]
        public RequestItemV3[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
                this.RaisePropertyChanged("Items");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
