namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    
    
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "InternationalRatesRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class InternationalRatesRequest : IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        
        [OptionalField]
        private string DestinationCountryField;
        
        [OptionalField]
        private string DestinationPostalCodeField;
        
        [OptionalField]
        private string OriginZipCodeField;
        
        [OptionalField]
        private PackageDetails PackageDetailField;
        
        [OptionalField]
        private string RequestIdField;
        
        [OptionalField]
        private bool ResidentialField;
        
        private Credentials UserCredentialsField;
        
        [OptionalField]
        private decimal WeightOzField;
        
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
        public string DestinationCountry {
            get {
                return this.DestinationCountryField;
            }
            set {
                if (!object.ReferenceEquals(this.DestinationCountryField, value)) {
                    this.DestinationCountryField = value;
                    this.RaisePropertyChanged("DestinationCountry");
                }
            }
        }
        
        [DataMember]
        public string DestinationPostalCode {
            get {
                return this.DestinationPostalCodeField;
            }
            set {
                if (!object.ReferenceEquals(this.DestinationPostalCodeField, value)) {
                    this.DestinationPostalCodeField = value;
                    this.RaisePropertyChanged("DestinationPostalCode");
                }
            }
        }
        
        [DataMember]
        public string OriginZipCode {
            get {
                return this.OriginZipCodeField;
            }
            set {
                if (!object.ReferenceEquals(this.OriginZipCodeField, value)) {
                    this.OriginZipCodeField = value;
                    this.RaisePropertyChanged("OriginZipCode");
                }
            }
        }
        
        [DataMember]
        public PackageDetails PackageDetail {
            get {
                return this.PackageDetailField;
            }
            set {
                if (!object.ReferenceEquals(this.PackageDetailField, value)) {
                    this.PackageDetailField = value;
                    this.RaisePropertyChanged("PackageDetail");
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
        public bool Residential {
            get {
                return this.ResidentialField;
            }
            set {
                if (!this.ResidentialField.Equals(value)) {
                    this.ResidentialField = value;
                    this.RaisePropertyChanged("Residential");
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
        
        [DataMember]
        public decimal WeightOz {
            get {
                return this.WeightOzField;
            }
            set {
                if (!this.WeightOzField.Equals(value)) {
                    this.WeightOzField = value;
                    this.RaisePropertyChanged("WeightOz");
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
