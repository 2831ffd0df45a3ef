namespace EvlaVia.Library.PurolatorService.Sandbox {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class LTLPalletListRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string lTLNumberTypeField;
        
        private string[] palletNumbersField;
        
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
        public string[] PalletNumbers {
            get {
                return this.palletNumbersField;
            }
            set {
                this.palletNumbersField = value;
                this.RaisePropertyChanged("PalletNumbers");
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
}
