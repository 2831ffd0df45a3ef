namespace EvlaVia.Library.PurolatorService.Sandbox {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PurolatorServices.com/")]
    public class LTLPalletRequestV3 : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string palletNumberField;
        
        private string weightUOMField;
        
        private decimal weightField;
        
        private string dimensionUOMField;
        
        private decimal dimLField;
        
        private decimal dimWField;
        
        private decimal dimHField;
        
        private KeyValueStrings[] additionalOptionsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string PalletNumber {
            get {
                return this.palletNumberField;
            }
            set {
                this.palletNumberField = value;
                this.RaisePropertyChanged("PalletNumber");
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string DimensionUOM {
            get {
                return this.dimensionUOMField;
            }
            set {
                this.dimensionUOMField = value;
                this.RaisePropertyChanged("DimensionUOM");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal DimL {
            get {
                return this.dimLField;
            }
            set {
                this.dimLField = value;
                this.RaisePropertyChanged("DimL");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal DimW {
            get {
                return this.dimWField;
            }
            set {
                this.dimWField = value;
                this.RaisePropertyChanged("DimW");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal DimH {
            get {
                return this.dimHField;
            }
            set {
                this.dimHField = value;
                this.RaisePropertyChanged("DimH");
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
