namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.CodeDom.Compiler;
    
    
    [Serializable]
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "InternationalLabelRate", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class InternationalLabelRate : IExtensibleDataObject, INotifyPropertyChanged {
        
        [NonSerialized]
        private ExtensionDataObject extensionDataField;
        
        [OptionalField]
        private decimal CostField;
        
        [OptionalField]
        private LabelType LabelTypeField;
        
        [OptionalField]
        private BilledWeight WeightField;
        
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
        public decimal Cost {
            get {
                return this.CostField;
            }
            set {
                if (!this.CostField.Equals(value)) {
                    this.CostField = value;
                    this.RaisePropertyChanged("Cost");
                }
            }
        }
        
        [DataMember]
        public LabelType LabelType {
            get {
                return this.LabelTypeField;
            }
            set {
                if (!this.LabelTypeField.Equals(value)) {
                    this.LabelTypeField = value;
                    this.RaisePropertyChanged("LabelType");
                }
            }
        }
        
        [DataMember]
        public BilledWeight Weight {
            get {
                return this.WeightField;
            }
            set {
                if (!object.ReferenceEquals(this.WeightField, value)) {
                    this.WeightField = value;
                    this.RaisePropertyChanged("Weight");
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
