namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    
    
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ReprintBOLRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class ReprintBOLRequest : IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        
        private int BatchIdField;
        
        [OptionalField]
        private bool IsTestField;
        
        [OptionalField]
        private BOLType OptionalBOLTypeField;
        
        private Credentials UserCredentialsField;
        
        [Browsable(false)]
        public ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMember(IsRequired = true)]
        public int BatchId {
            get {
                return this.BatchIdField;
            }
            set {
                if (!this.BatchIdField.Equals(value)) {
                    this.BatchIdField = value;
                    this.RaisePropertyChanged("BatchId");
                }
            }
        }
        
        [DataMember]
        public bool IsTest {
            get {
                return this.IsTestField;
            }
            set {
                if (!this.IsTestField.Equals(value)) {
                    this.IsTestField = value;
                    this.RaisePropertyChanged("IsTest");
                }
            }
        }
        
        [DataMember]
        public BOLType OptionalBOLType {
            get {
                return this.OptionalBOLTypeField;
            }
            set {
                if (!this.OptionalBOLTypeField.Equals(value)) {
                    this.OptionalBOLTypeField = value;
                    this.RaisePropertyChanged("OptionalBOLType");
                }
            }
        }
        
        [DataMember(IsRequired = true)]
        public Credentials UserCredentials {
            get {
                return this.UserCredentialsField;
            }
            set {
                if (!object.ReferenceEquals(this.UserCredentialsField, value)) {
                    this.UserCredentialsField = value;
                    this.RaisePropertyChanged("UserCredentials");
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
