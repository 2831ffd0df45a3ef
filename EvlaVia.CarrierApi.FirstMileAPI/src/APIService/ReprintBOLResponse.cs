namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    
    
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReprintBOLResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class ReprintBOLResponse : IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        
        [OptionalField]
        private byte[] BOLDataPDFField;
        
        [OptionalField]
        private string[] ErrorMessagesField;
        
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
        public byte[] BOLDataPDF {
            get {
                return this.BOLDataPDFField;
            }
            set {
                if (!object.ReferenceEquals(this.BOLDataPDFField, value)) {
                    this.BOLDataPDFField = value;
                    this.RaisePropertyChanged("BOLDataPDF");
                }
            }
        }
        
        [DataMember]
        public string[] ErrorMessages {
            get {
                return this.ErrorMessagesField;
            }
            set {
                if (!object.ReferenceEquals(this.ErrorMessagesField, value)) {
                    this.ErrorMessagesField = value;
                    this.RaisePropertyChanged("ErrorMessages");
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
