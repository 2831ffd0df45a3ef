namespace EvlaVia.Library.PurolatorService.Sandbox {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class AddLTLPalletRequest : object, System.ComponentModel.INotifyPropertyChanged {
        
        private CredentialInfo credentialsField;
        
        private string proNumberField;
        
        private string lTLShipmentNumberField;
        
        private string labelTypeField;
        
        private LTLPalletRequestV3[] palletsField;
        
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
        public string ProNumber {
            get {
                return this.proNumberField;
            }
            set {
                this.proNumberField = value;
                this.RaisePropertyChanged("ProNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string LTLShipmentNumber {
            get {
                return this.lTLShipmentNumberField;
            }
            set {
                this.lTLShipmentNumberField = value;
                this.RaisePropertyChanged("LTLShipmentNumber");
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
        public LTLPalletRequestV3[] Pallets {
            get {
                return this.palletsField;
            }
            set {
                this.palletsField = value;
                this.RaisePropertyChanged("Pallets");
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
}
