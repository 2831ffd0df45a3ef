#pragma warning disable 1591

namespace EvlaVia.Library.PurolatorService.Live {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class DocumentRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string objectTypeField;
        
        private string objectIdentifierTypeField;
        
        private string objectIdentifierField;
        
        private string documentTypeField;
        
        private string documentFormatField;
        
        private string documentLocationField;
        
        private KeyValueStrings[] additionalOptionsField;
        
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
        public string ObjectType {
            get {
                return this.objectTypeField;
            }
            set {
                this.objectTypeField = value;
                this.RaisePropertyChanged("ObjectType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ObjectIdentifierType {
            get {
                return this.objectIdentifierTypeField;
            }
            set {
                this.objectIdentifierTypeField = value;
                this.RaisePropertyChanged("ObjectIdentifierType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ObjectIdentifier {
            get {
                return this.objectIdentifierField;
            }
            set {
                this.objectIdentifierField = value;
                this.RaisePropertyChanged("ObjectIdentifier");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
                this.RaisePropertyChanged("DocumentType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DocumentFormat {
            get {
                return this.documentFormatField;
            }
            set {
                this.documentFormatField = value;
                this.RaisePropertyChanged("DocumentFormat");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string DocumentLocation {
            get {
                return this.documentLocationField;
            }
            set {
                this.documentLocationField = value;
                this.RaisePropertyChanged("DocumentLocation");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class LTLShipmentListRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string lTLNumberTypeField;
        
        private string[] lTLNumbersField;
        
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
        public string LTLNumberType {
            get {
                return this.lTLNumberTypeField;
            }
            set {
                this.lTLNumberTypeField = value;
                this.RaisePropertyChanged("LTLNumberType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public string[] LTLNumbers {
            get {
                return this.lTLNumbersField;
            }
            set {
                this.lTLNumbersField = value;
                this.RaisePropertyChanged("LTLNumbers");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class PackageIDWeight : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string packageIDField;
        
        private string weightUOMField;
        
        private decimal weightField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PackageID {
            get {
                return this.packageIDField;
            }
            set {
                this.packageIDField = value;
                this.RaisePropertyChanged("PackageID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WeightUOM {
            get {
                return this.weightUOMField;
            }
            set {
                this.weightUOMField = value;
                this.RaisePropertyChanged("WeightUOM");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
                this.RaisePropertyChanged("Weight");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class CloseoutWithWeightRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private System.DateTime shipDateField;
        
        private string parsNumberField;
        
        private int skidCountField;
        
        private string packIDTypeField;
        
        private PackageIDWeight[] packageWeightsField;
        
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
        public System.DateTime ShipDate {
            get {
                return this.shipDateField;
            }
            set {
                this.shipDateField = value;
                this.RaisePropertyChanged("ShipDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ParsNumber {
            get {
                return this.parsNumberField;
            }
            set {
                this.parsNumberField = value;
                this.RaisePropertyChanged("ParsNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int SkidCount {
            get {
                return this.skidCountField;
            }
            set {
                this.skidCountField = value;
                this.RaisePropertyChanged("SkidCount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string PackIDType {
            get {
                return this.packIDTypeField;
            }
            set {
                this.packIDTypeField = value;
                this.RaisePropertyChanged("PackIDType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public PackageIDWeight[] PackageWeights {
            get {
                return this.packageWeightsField;
            }
            set {
                this.packageWeightsField = value;
                this.RaisePropertyChanged("PackageWeights");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class LTLLabelRequestMultiPage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string lTLNumberField;
        
        private string lTLTypeField;
        
        private string labelTypeField;
        
        private KeyValueStrings[] additionalOptionsField;
        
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
        public string LTLNumber {
            get {
                return this.lTLNumberField;
            }
            set {
                this.lTLNumberField = value;
                this.RaisePropertyChanged("LTLNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string LTLType {
            get {
                return this.lTLTypeField;
            }
            set {
                this.lTLTypeField = value;
                this.RaisePropertyChanged("LTLType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string LabelType {
            get {
                return this.labelTypeField;
            }
            set {
                this.labelTypeField = value;
                this.RaisePropertyChanged("LabelType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=4)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class LabelRequestMultiPage : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string orderNumberField;
        
        private string labelTypeField;
        
        private KeyValueStrings[] additionalOptionsField;
        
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
        public string LabelType {
            get {
                return this.labelTypeField;
            }
            set {
                this.labelTypeField = value;
                this.RaisePropertyChanged("LabelType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class LabelRequestV3 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string orderNumberField;
        
        private string packageIDField;
        
        private string trackingNumberField;
        
        private string labelTypeField;
        
        private KeyValueStrings[] additionalOptionsField;
        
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
        public string PackageID {
            get {
                return this.packageIDField;
            }
            set {
                this.packageIDField = value;
                this.RaisePropertyChanged("PackageID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string TrackingNumber {
            get {
                return this.trackingNumberField;
            }
            set {
                this.trackingNumberField = value;
                this.RaisePropertyChanged("TrackingNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string LabelType {
            get {
                return this.labelTypeField;
            }
            set {
                this.labelTypeField = value;
                this.RaisePropertyChanged("LabelType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class AddItemRequestV3 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string orderNumberField;
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class RequestItemV3 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string sKUField;
        
        private string customsDescField;
        
        private string extendedDescField;
        
        private int quantityField;
        
        private decimal totalValueField;
        
        private string currencyField;
        
        private string countryOfOriginField;
        
        private string hSCodeField;
        
        private bool nAFTAEligibleField;
        
        private bool fDAFoodField;
        
        private bool textileField;
        
        private bool pSTExemptField;
        
        private KeyValueStrings[] additionalOptionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string SKU {
            get {
                return this.sKUField;
            }
            set {
                this.sKUField = value;
                this.RaisePropertyChanged("SKU");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CustomsDesc {
            get {
                return this.customsDescField;
            }
            set {
                this.customsDescField = value;
                this.RaisePropertyChanged("CustomsDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ExtendedDesc {
            get {
                return this.extendedDescField;
            }
            set {
                this.extendedDescField = value;
                this.RaisePropertyChanged("ExtendedDesc");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int Quantity {
            get {
                return this.quantityField;
            }
            set {
                this.quantityField = value;
                this.RaisePropertyChanged("Quantity");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal TotalValue {
            get {
                return this.totalValueField;
            }
            set {
                this.totalValueField = value;
                this.RaisePropertyChanged("TotalValue");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string CountryOfOrigin {
            get {
                return this.countryOfOriginField;
            }
            set {
                this.countryOfOriginField = value;
                this.RaisePropertyChanged("CountryOfOrigin");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string HSCode {
            get {
                return this.hSCodeField;
            }
            set {
                this.hSCodeField = value;
                this.RaisePropertyChanged("HSCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool NAFTAEligible {
            get {
                return this.nAFTAEligibleField;
            }
            set {
                this.nAFTAEligibleField = value;
                this.RaisePropertyChanged("NAFTAEligible");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool FDAFood {
            get {
                return this.fDAFoodField;
            }
            set {
                this.fDAFoodField = value;
                this.RaisePropertyChanged("FDAFood");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool Textile {
            get {
                return this.textileField;
            }
            set {
                this.textileField = value;
                this.RaisePropertyChanged("Textile");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool PSTExempt {
            get {
                return this.pSTExemptField;
            }
            set {
                this.pSTExemptField = value;
                this.RaisePropertyChanged("PSTExempt");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=12)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class AddPackageRequestV3 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string orderNumberField;
        
        private string labelTypeField;
        
        private RequestPackageV3[] packagesField;
        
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
        public string LabelType {
            get {
                return this.labelTypeField;
            }
            set {
                this.labelTypeField = value;
                this.RaisePropertyChanged("LabelType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        public RequestPackageV3[] Packages {
            get {
                return this.packagesField;
            }
            set {
                this.packagesField = value;
                this.RaisePropertyChanged("Packages");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class RequestPackageV3 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string packageNumberField;
        
        private string packageIDField;
        
        private string pinField;
        
        private string weightUOMField;
        
        private decimal weightField;
        
        private string dimensionUOMField;
        
        private decimal dimLField;
        
        private decimal dimWField;
        
        private decimal dimHField;
        
        private bool labelPrintedField;
        
        private string specialHandlingTypeField;
        
        private KeyValueStrings[] additionalOptionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PackageNumber {
            get {
                return this.packageNumberField;
            }
            set {
                this.packageNumberField = value;
                this.RaisePropertyChanged("PackageNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string PackageID {
            get {
                return this.packageIDField;
            }
            set {
                this.packageIDField = value;
                this.RaisePropertyChanged("PackageID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Pin {
            get {
                return this.pinField;
            }
            set {
                this.pinField = value;
                this.RaisePropertyChanged("Pin");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string WeightUOM {
            get {
                return this.weightUOMField;
            }
            set {
                this.weightUOMField = value;
                this.RaisePropertyChanged("WeightUOM");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal Weight {
            get {
                return this.weightField;
            }
            set {
                this.weightField = value;
                this.RaisePropertyChanged("Weight");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string DimensionUOM {
            get {
                return this.dimensionUOMField;
            }
            set {
                this.dimensionUOMField = value;
                this.RaisePropertyChanged("DimensionUOM");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal DimL {
            get {
                return this.dimLField;
            }
            set {
                this.dimLField = value;
                this.RaisePropertyChanged("DimL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public decimal DimW {
            get {
                return this.dimWField;
            }
            set {
                this.dimWField = value;
                this.RaisePropertyChanged("DimW");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public decimal DimH {
            get {
                return this.dimHField;
            }
            set {
                this.dimHField = value;
                this.RaisePropertyChanged("DimH");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public bool LabelPrinted {
            get {
                return this.labelPrintedField;
            }
            set {
                this.labelPrintedField = value;
                this.RaisePropertyChanged("LabelPrinted");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string SpecialHandlingType {
            get {
                return this.specialHandlingTypeField;
            }
            set {
                this.specialHandlingTypeField = value;
                this.RaisePropertyChanged("SpecialHandlingType");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=11)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class ContainerRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private ContainerInfo containerField;
        
        private KeyValueStrings[] additionalOptionsField;
        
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
        public ContainerInfo Container {
            get {
                return this.containerField;
            }
            set {
                this.containerField = value;
                this.RaisePropertyChanged("Container");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class ContainerInfo : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string containerNumberField;
        
        private string containerTypeField;
        
        private string containerReference1Field;
        
        private string containerReference2Field;
        
        private string containerReference3Field;
        
        private string containerReference4Field;
        
        private string containerReference5Field;
        
        private KeyValueStrings[] additionalOptionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ContainerNumber {
            get {
                return this.containerNumberField;
            }
            set {
                this.containerNumberField = value;
                this.RaisePropertyChanged("ContainerNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string ContainerType {
            get {
                return this.containerTypeField;
            }
            set {
                this.containerTypeField = value;
                this.RaisePropertyChanged("ContainerType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string ContainerReference1 {
            get {
                return this.containerReference1Field;
            }
            set {
                this.containerReference1Field = value;
                this.RaisePropertyChanged("ContainerReference1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ContainerReference2 {
            get {
                return this.containerReference2Field;
            }
            set {
                this.containerReference2Field = value;
                this.RaisePropertyChanged("ContainerReference2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ContainerReference3 {
            get {
                return this.containerReference3Field;
            }
            set {
                this.containerReference3Field = value;
                this.RaisePropertyChanged("ContainerReference3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ContainerReference4 {
            get {
                return this.containerReference4Field;
            }
            set {
                this.containerReference4Field = value;
                this.RaisePropertyChanged("ContainerReference4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ContainerReference5 {
            get {
                return this.containerReference5Field;
            }
            set {
                this.containerReference5Field = value;
                this.RaisePropertyChanged("ContainerReference5");
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=7)]
        public KeyValueStrings[] AdditionalOptions {
            get {
                return this.additionalOptionsField;
            }
            set {
                this.additionalOptionsField = value;
                this.RaisePropertyChanged("AdditionalOptions");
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

#pragma warning restore 1591
