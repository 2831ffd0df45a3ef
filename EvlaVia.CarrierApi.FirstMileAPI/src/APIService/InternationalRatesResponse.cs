namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    
    
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "InternationalRatesResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class InternationalRatesResponse : IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        
        [OptionalField]
        private string[] ErrorsField;
        
        [OptionalField]
        private InternationalLabelRate[] RatesField;
        
        [OptionalField]
        private string RequestIdField;
        
        [OptionalField]
        private string[] WarningsField;
        
        [OptionalField]
        private string ZoneField;
        
        [Browsable(false)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMember]
        public string[] Errors {
            get {
                return this.ErrorsField;
            }
            set {
                if (!object.ReferenceEquals(this.ErrorsField, value)) {
                    this.ErrorsField = value;
                    this.RaisePropertyChanged("Errors");
                }
            }
        }
        
        [DataMember]
        public InternationalLabelRate[] Rates {
            get {
                return this.RatesField;
            }
            set {
                if (!object.ReferenceEquals(this.RatesField, value)) {
                    this.RatesField = value;
                    this.RaisePropertyChanged("Rates");
                }
            }
        }
        
        [DataMember]
        public string RequestId {
            get {
                return this.RequestIdField;
            }
            set {
                if (!object.ReferenceEquals(this.RequestIdField, value)) {
                    this.RequestIdField = value;
                    this.RaisePropertyChanged("RequestId");
                }
            }
        }
        
        [DataMember]
        public string[] Warnings {
            get {
                return this.WarningsField;
            }
            set {
                if (!object.ReferenceEquals(this.WarningsField, value)) {
                    this.WarningsField = value;
                    this.RaisePropertyChanged("Warnings");
                }
            }
        }
        
        [DataMember]
        public string Zone {
            get {
                return this.ZoneField;
            }
            set {
                if (!object.ReferenceEquals(this.ZoneField, value)) {
                    this.ZoneField = value;
                    this.RaisePropertyChanged("Zone");
                }
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null) {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
