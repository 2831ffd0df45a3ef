namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "CanadaPostOptions", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    [System.SerializableAttribute()]
    public partial class CanadaPostOptions : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal AdditionalCoverageField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool CardForPickupField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeliverToDoorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeliverToParcelBoxField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeliverToPostOfficeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DoNotSafeDropField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DoNotSafeDropDeliverToParcelBoxField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool LeaveAtDoorField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MailingTubeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ProofOfAgeRequired18Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ProofOfAgeRequired19Field;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ProofOfIdentityAndSignatureRequiredField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SignatureRequiredField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UnpackagedField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal AdditionalCoverage {
            get {
                return this.AdditionalCoverageField;
            }
            set {
                if ((this.AdditionalCoverageField.Equals(value) != true)) {
                    this.AdditionalCoverageField = value;
                    this.RaisePropertyChanged("AdditionalCoverage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CardForPickup {
            get {
                return this.CardForPickupField;
            }
            set {
                if ((this.CardForPickupField.Equals(value) != true)) {
                    this.CardForPickupField = value;
                    this.RaisePropertyChanged("CardForPickup");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeliverToDoor {
            get {
                return this.DeliverToDoorField;
            }
            set {
                if ((this.DeliverToDoorField.Equals(value) != true)) {
                    this.DeliverToDoorField = value;
                    this.RaisePropertyChanged("DeliverToDoor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeliverToParcelBox {
            get {
                return this.DeliverToParcelBoxField;
            }
            set {
                if ((this.DeliverToParcelBoxField.Equals(value) != true)) {
                    this.DeliverToParcelBoxField = value;
                    this.RaisePropertyChanged("DeliverToParcelBox");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeliverToPostOffice {
            get {
                return this.DeliverToPostOfficeField;
            }
            set {
                if ((this.DeliverToPostOfficeField.Equals(value) != true)) {
                    this.DeliverToPostOfficeField = value;
                    this.RaisePropertyChanged("DeliverToPostOffice");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DoNotSafeDrop {
            get {
                return this.DoNotSafeDropField;
            }
            set {
                if ((this.DoNotSafeDropField.Equals(value) != true)) {
                    this.DoNotSafeDropField = value;
                    this.RaisePropertyChanged("DoNotSafeDrop");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool DoNotSafeDropDeliverToParcelBox {
            get {
                return this.DoNotSafeDropDeliverToParcelBoxField;
            }
            set {
                if ((this.DoNotSafeDropDeliverToParcelBoxField.Equals(value) != true)) {
                    this.DoNotSafeDropDeliverToParcelBoxField = value;
                    this.RaisePropertyChanged("DoNotSafeDropDeliverToParcelBox");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool LeaveAtDoor {
            get {
                return this.LeaveAtDoorField;
            }
            set {
                if ((this.LeaveAtDoorField.Equals(value) != true)) {
                    this.LeaveAtDoorField = value;
                    this.RaisePropertyChanged("LeaveAtDoor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MailingTube {
            get {
                return this.MailingTubeField;
            }
            set {
                if ((this.MailingTubeField.Equals(value) != true)) {
                    this.MailingTubeField = value;
                    this.RaisePropertyChanged("MailingTube");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProofOfAgeRequired18 {
            get {
                return this.ProofOfAgeRequired18Field;
            }
            set {
                if ((this.ProofOfAgeRequired18Field.Equals(value) != true)) {
                    this.ProofOfAgeRequired18Field = value;
                    this.RaisePropertyChanged("ProofOfAgeRequired18");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProofOfAgeRequired19 {
            get {
                return this.ProofOfAgeRequired19Field;
            }
            set {
                if ((this.ProofOfAgeRequired19Field.Equals(value) != true)) {
                    this.ProofOfAgeRequired19Field = value;
                    this.RaisePropertyChanged("ProofOfAgeRequired19");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProofOfIdentityAndSignatureRequired {
            get {
                return this.ProofOfIdentityAndSignatureRequiredField;
            }
            set {
                if ((this.ProofOfIdentityAndSignatureRequiredField.Equals(value) != true)) {
                    this.ProofOfIdentityAndSignatureRequiredField = value;
                    this.RaisePropertyChanged("ProofOfIdentityAndSignatureRequired");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SignatureRequired {
            get {
                return this.SignatureRequiredField;
            }
            set {
                if ((this.SignatureRequiredField.Equals(value) != true)) {
                    this.SignatureRequiredField = value;
                    this.RaisePropertyChanged("SignatureRequired");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Unpackaged {
            get {
                return this.UnpackagedField;
            }
            set {
                if ((this.UnpackagedField.Equals(value) != true)) {
                    this.UnpackagedField = value;
                    this.RaisePropertyChanged("Unpackaged");
                }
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
