namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DhlLabelRequest", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    [System.SerializableAttribute()]
    public class DhlLabelRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AncillaryEndorsement ancillaryEndorsementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CustomsData customsDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] docTabValuesField;
        
        private Address fromAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> futureShipmentDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool getRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool isTestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ImageFormat labelImageFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LabelSize labelSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DomesticLabelType labelTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool machinableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OrderNumberBarCode orderNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string originZipCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PackageDetails packageDetailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PackageDimensions packageDimensionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reference1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string reference2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool requestDeliveryConfirmationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string requestIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool residentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool residentialSpecifiedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string returnMerchandiseAuthorizationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ReturnsInfo returnsInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AncillaryEndorsement secondaryAncillaryEndorsementField;
        
        private Address shipToAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool useImpbField;
        
        private Credentials userCredentialsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal weightKilosField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal weightLbsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal weightOzField;
        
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
        public AncillaryEndorsement AncillaryEndorsement {
            get {
                return this.ancillaryEndorsementField;
            }
            set {
                if ((this.ancillaryEndorsementField.Equals(value) != true)) {
                    this.ancillaryEndorsementField = value;
                    this.RaisePropertyChanged("AncillaryEndorsement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CustomsData CustomsData {
            get {
                return this.customsDataField;
            }
            set {
                if ((object.ReferenceEquals(this.customsDataField, value) != true)) {
                    this.customsDataField = value;
                    this.RaisePropertyChanged("CustomsData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] DocTabValues {
            get {
                return this.docTabValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.docTabValuesField, value) != true)) {
                    this.docTabValuesField = value;
                    this.RaisePropertyChanged("DocTabValues");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Address FromAddress {
            get {
                return this.fromAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.fromAddressField, value) != true)) {
                    this.fromAddressField = value;
                    this.RaisePropertyChanged("FromAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FutureShipmentDate {
            get {
                return this.futureShipmentDateField;
            }
            set {
                if ((this.futureShipmentDateField.Equals(value) != true)) {
                    this.futureShipmentDateField = value;
                    this.RaisePropertyChanged("FutureShipmentDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetRate {
            get {
                return this.getRateField;
            }
            set {
                if ((this.getRateField.Equals(value) != true)) {
                    this.getRateField = value;
                    this.RaisePropertyChanged("GetRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTest {
            get {
                return this.isTestField;
            }
            set {
                if ((this.isTestField.Equals(value) != true)) {
                    this.isTestField = value;
                    this.RaisePropertyChanged("IsTest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImageFormat LabelImageFormat {
            get {
                return this.labelImageFormatField;
            }
            set {
                if ((this.labelImageFormatField.Equals(value) != true)) {
                    this.labelImageFormatField = value;
                    this.RaisePropertyChanged("LabelImageFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LabelSize LabelSize {
            get {
                return this.labelSizeField;
            }
            set {
                if ((this.labelSizeField.Equals(value) != true)) {
                    this.labelSizeField = value;
                    this.RaisePropertyChanged("LabelSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DomesticLabelType LabelType {
            get {
                return this.labelTypeField;
            }
            set {
                if ((this.labelTypeField.Equals(value) != true)) {
                    this.labelTypeField = value;
                    this.RaisePropertyChanged("LabelType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Machinable {
            get {
                return this.machinableField;
            }
            set {
                if ((this.machinableField.Equals(value) != true)) {
                    this.machinableField = value;
                    this.RaisePropertyChanged("Machinable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrderNumberBarCode OrderNumber {
            get {
                return this.orderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.orderNumberField, value) != true)) {
                    this.orderNumberField = value;
                    this.RaisePropertyChanged("OrderNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginZipCode {
            get {
                return this.originZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.originZipCodeField, value) != true)) {
                    this.originZipCodeField = value;
                    this.RaisePropertyChanged("OriginZipCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PackageDetails PackageDetail {
            get {
                return this.packageDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.packageDetailField, value) != true)) {
                    this.packageDetailField = value;
                    this.RaisePropertyChanged("PackageDetail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PackageDimensions PackageDimensions {
            get {
                return this.packageDimensionsField;
            }
            set {
                if ((object.ReferenceEquals(this.packageDimensionsField, value) != true)) {
                    this.packageDimensionsField = value;
                    this.RaisePropertyChanged("PackageDimensions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reference1 {
            get {
                return this.reference1Field;
            }
            set {
                if ((object.ReferenceEquals(this.reference1Field, value) != true)) {
                    this.reference1Field = value;
                    this.RaisePropertyChanged("Reference1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Reference2 {
            get {
                return this.reference2Field;
            }
            set {
                if ((object.ReferenceEquals(this.reference2Field, value) != true)) {
                    this.reference2Field = value;
                    this.RaisePropertyChanged("Reference2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool RequestDeliveryConfirmation {
            get {
                return this.requestDeliveryConfirmationField;
            }
            set {
                if ((this.requestDeliveryConfirmationField.Equals(value) != true)) {
                    this.requestDeliveryConfirmationField = value;
                    this.RaisePropertyChanged("RequestDeliveryConfirmation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestId {
            get {
                return this.requestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.requestIdField, value) != true)) {
                    this.requestIdField = value;
                    this.RaisePropertyChanged("RequestId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Residential {
            get {
                return this.residentialField;
            }
            set {
                if ((this.residentialField.Equals(value) != true)) {
                    this.residentialField = value;
                    this.RaisePropertyChanged("Residential");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResidentialSpecified {
            get {
                return this.residentialSpecifiedField;
            }
            set {
                if ((this.residentialSpecifiedField.Equals(value) != true)) {
                    this.residentialSpecifiedField = value;
                    this.RaisePropertyChanged("ResidentialSpecified");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnMerchandiseAuthorization {
            get {
                return this.returnMerchandiseAuthorizationField;
            }
            set {
                if ((object.ReferenceEquals(this.returnMerchandiseAuthorizationField, value) != true)) {
                    this.returnMerchandiseAuthorizationField = value;
                    this.RaisePropertyChanged("ReturnMerchandiseAuthorization");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReturnsInfo ReturnsInfo {
            get {
                return this.returnsInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.returnsInfoField, value) != true)) {
                    this.returnsInfoField = value;
                    this.RaisePropertyChanged("ReturnsInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AncillaryEndorsement SecondaryAncillaryEndorsement {
            get {
                return this.secondaryAncillaryEndorsementField;
            }
            set {
                if ((this.secondaryAncillaryEndorsementField.Equals(value) != true)) {
                    this.secondaryAncillaryEndorsementField = value;
                    this.RaisePropertyChanged("SecondaryAncillaryEndorsement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Address ShipToAddress {
            get {
                return this.shipToAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.shipToAddressField, value) != true)) {
                    this.shipToAddressField = value;
                    this.RaisePropertyChanged("ShipToAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseImpb {
            get {
                return this.useImpbField;
            }
            set {
                if ((this.useImpbField.Equals(value) != true)) {
                    this.useImpbField = value;
                    this.RaisePropertyChanged("UseImpb");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public Credentials UserCredentials {
            get {
                return this.userCredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.userCredentialsField, value) != true)) {
                    this.userCredentialsField = value;
                    this.RaisePropertyChanged("UserCredentials");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal WeightKilos {
            get {
                return this.weightKilosField;
            }
            set {
                if ((this.weightKilosField.Equals(value) != true)) {
                    this.weightKilosField = value;
                    this.RaisePropertyChanged("WeightKilos");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal WeightLbs {
            get {
                return this.weightLbsField;
            }
            set {
                if ((this.weightLbsField.Equals(value) != true)) {
                    this.weightLbsField = value;
                    this.RaisePropertyChanged("WeightLbs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal WeightOz {
            get {
                return this.weightOzField;
            }
            set {
                if ((this.weightOzField.Equals(value) != true)) {
                    this.weightOzField = value;
                    this.RaisePropertyChanged("WeightOz");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CustomsData", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
    [System.SerializableAttribute()]
    public class CustomsData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private CustomsItem[] customsItemsField;
        
        private string packageDescriptionField;
        
        private decimal packageValueField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public CustomsItem[] CustomsItems {
            get {
                return this.customsItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.customsItemsField, value) != true)) {
                    this.customsItemsField = value;
                    this.RaisePropertyChanged("CustomsItems");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string PackageDescription {
            get {
                return this.packageDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.packageDescriptionField, value) != true)) {
                    this.packageDescriptionField = value;
                    this.RaisePropertyChanged("PackageDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public decimal PackageValue {
            get {
                return this.packageValueField;
            }
            set {
                if ((this.packageValueField.Equals(value) != true)) {
                    this.packageValueField = value;
                    this.RaisePropertyChanged("PackageValue");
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Address", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
    [System.SerializableAttribute()]
    public class Address : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string address1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string address3Field;
        
        private string cityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string companyNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string countryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string countryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string emailField;
        
        private string nameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string phoneNumberField;
        
        private string regionField;
        
        private string regionCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool residentialField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool residentialSpecifiedField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Address1 {
            get {
                return this.address1Field;
            }
            set {
                if ((object.ReferenceEquals(this.address1Field, value) != true)) {
                    this.address1Field = value;
                    this.RaisePropertyChanged("Address1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address2 {
            get {
                return this.address2Field;
            }
            set {
                if ((object.ReferenceEquals(this.address2Field, value) != true)) {
                    this.address2Field = value;
                    this.RaisePropertyChanged("Address2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address3 {
            get {
                return this.address3Field;
            }
            set {
                if ((object.ReferenceEquals(this.address3Field, value) != true)) {
                    this.address3Field = value;
                    this.RaisePropertyChanged("Address3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                if ((object.ReferenceEquals(this.cityField, value) != true)) {
                    this.cityField = value;
                    this.RaisePropertyChanged("City");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CompanyName {
            get {
                return this.companyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.companyNameField, value) != true)) {
                    this.companyNameField = value;
                    this.RaisePropertyChanged("CompanyName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                if ((object.ReferenceEquals(this.countryField, value) != true)) {
                    this.countryField = value;
                    this.RaisePropertyChanged("Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.countryCodeField, value) != true)) {
                    this.countryCodeField = value;
                    this.RaisePropertyChanged("CountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                if ((object.ReferenceEquals(this.emailField, value) != true)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PhoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.phoneNumberField, value) != true)) {
                    this.phoneNumberField = value;
                    this.RaisePropertyChanged("PhoneNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string Region {
            get {
                return this.regionField;
            }
            set {
                if ((object.ReferenceEquals(this.regionField, value) != true)) {
                    this.regionField = value;
                    this.RaisePropertyChanged("Region");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string RegionCode {
            get {
                return this.regionCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.regionCodeField, value) != true)) {
                    this.regionCodeField = value;
                    this.RaisePropertyChanged("RegionCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Residential {
            get {
                return this.residentialField;
            }
            set {
                if ((this.residentialField.Equals(value) != true)) {
                    this.residentialField = value;
                    this.RaisePropertyChanged("Residential");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResidentialSpecified {
            get {
                return this.residentialSpecifiedField;
            }
            set {
                if ((this.residentialSpecifiedField.Equals(value) != true)) {
                    this.residentialSpecifiedField = value;
                    this.RaisePropertyChanged("ResidentialSpecified");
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
