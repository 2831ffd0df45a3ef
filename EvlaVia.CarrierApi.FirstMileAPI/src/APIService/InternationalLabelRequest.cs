namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "InternationalLabelRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    [System.SerializableAttribute()]
    public partial class InternationalLabelRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AdditionalReferenceIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private CanadaPostOptions CanadaPostOptionsField;

        private CustomsItem[] CustomsItemsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeliverTimeWindowField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocImage[] DocImagesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] DocTabValuesField;

        private Address FromAddressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FutureShipmentDateField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GetRateField;

        private Incoterms IncotermsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool InvoiceIncludedField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTestField;

        private string IsoCurrencyCodeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ImageOptions LabelImageOptionsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private LabelType LabelTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private OrderNumberBarCode OrderNumberField;

        private decimal OrderValueField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OriginZipCodeField;

        private string PackageDescriptionField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private PackageDetails PackageDetailField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PackageHeightField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PackageLengthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PackageWidthField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RecipientIDTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequestIdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResidentialField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ResidentialSpecifiedField;

        private Address ShipToAddressField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipperTaxIDField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipperTaxIDTypeField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubAccountNumberField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TaxIdNumberField;

        private Credentials UserCredentialsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal WeightLbsField;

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
        public string AdditionalReferenceId {
            get {
                return this.AdditionalReferenceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.AdditionalReferenceIdField, value) != true)) {
                    this.AdditionalReferenceIdField = value;
                    this.RaisePropertyChanged("AdditionalReferenceId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public CanadaPostOptions CanadaPostOptions {
            get {
                return this.CanadaPostOptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.CanadaPostOptionsField, value) != true)) {
                    this.CanadaPostOptionsField = value;
                    this.RaisePropertyChanged("CanadaPostOptions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public CustomsItem[] CustomsItems {
            get {
                return this.CustomsItemsField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsItemsField, value) != true)) {
                    this.CustomsItemsField = value;
                    this.RaisePropertyChanged("CustomsItems");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DeliverTimeWindow {
            get {
                return this.DeliverTimeWindowField;
            }
            set {
                if ((object.ReferenceEquals(this.DeliverTimeWindowField, value) != true)) {
                    this.DeliverTimeWindowField = value;
                    this.RaisePropertyChanged("DeliverTimeWindow");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public DocImage[] DocImages {
            get {
                return this.DocImagesField;
            }
            set {
                if ((object.ReferenceEquals(this.DocImagesField, value) != true)) {
                    this.DocImagesField = value;
                    this.RaisePropertyChanged("DocImages");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] DocTabValues {
            get {
                return this.DocTabValuesField;
            }
            set {
                if ((object.ReferenceEquals(this.DocTabValuesField, value) != true)) {
                    this.DocTabValuesField = value;
                    this.RaisePropertyChanged("DocTabValues");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public Address FromAddress {
            get {
                return this.FromAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.FromAddressField, value) != true)) {
                    this.FromAddressField = value;
                    this.RaisePropertyChanged("FromAddress");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FutureShipmentDate {
            get {
                return this.FutureShipmentDateField;
            }
            set {
                if ((this.FutureShipmentDateField.Equals(value) != true)) {
                    this.FutureShipmentDateField = value;
                    this.RaisePropertyChanged("FutureShipmentDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool GetRate {
            get {
                return this.GetRateField;
            }
            set {
                if ((this.GetRateField.Equals(value) != true)) {
                    this.GetRateField = value;
                    this.RaisePropertyChanged("GetRate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public Incoterms Incoterms {
            get {
                return this.IncotermsField;
            }
            set {
                if ((this.IncotermsField.Equals(value) != true)) {
                    this.IncotermsField = value;
                    this.RaisePropertyChanged("Incoterms");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool InvoiceIncluded {
            get {
                return this.InvoiceIncludedField;
            }
            set {
                if ((this.InvoiceIncludedField.Equals(value) != true)) {
                    this.InvoiceIncludedField = value;
                    this.RaisePropertyChanged("InvoiceIncluded");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsTest {
            get {
                return this.IsTestField;
            }
            set {
                if ((this.IsTestField.Equals(value) != true)) {
                    this.IsTestField = value;
                    this.RaisePropertyChanged("IsTest");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string IsoCurrencyCode {
            get {
                return this.IsoCurrencyCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.IsoCurrencyCodeField, value) != true)) {
                    this.IsoCurrencyCodeField = value;
                    this.RaisePropertyChanged("IsoCurrencyCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ImageOptions LabelImageOptions {
            get {
                return this.LabelImageOptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.LabelImageOptionsField, value) != true)) {
                    this.LabelImageOptionsField = value;
                    this.RaisePropertyChanged("LabelImageOptions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public LabelType LabelType {
            get {
                return this.LabelTypeField;
            }
            set {
                if ((this.LabelTypeField.Equals(value) != true)) {
                    this.LabelTypeField = value;
                    this.RaisePropertyChanged("LabelType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public OrderNumberBarCode OrderNumber {
            get {
                return this.OrderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNumberField, value) != true)) {
                    this.OrderNumberField = value;
                    this.RaisePropertyChanged("OrderNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public decimal OrderValue {
            get {
                return this.OrderValueField;
            }
            set {
                if ((this.OrderValueField.Equals(value) != true)) {
                    this.OrderValueField = value;
                    this.RaisePropertyChanged("OrderValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginZipCode {
            get {
                return this.OriginZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginZipCodeField, value) != true)) {
                    this.OriginZipCodeField = value;
                    this.RaisePropertyChanged("OriginZipCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string PackageDescription {
            get {
                return this.PackageDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.PackageDescriptionField, value) != true)) {
                    this.PackageDescriptionField = value;
                    this.RaisePropertyChanged("PackageDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public PackageDetails PackageDetail {
            get {
                return this.PackageDetailField;
            }
            set {
                if ((object.ReferenceEquals(this.PackageDetailField, value) != true)) {
                    this.PackageDetailField = value;
                    this.RaisePropertyChanged("PackageDetail");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PackageHeight {
            get {
                return this.PackageHeightField;
            }
            set {
                if ((this.PackageHeightField.Equals(value) != true)) {
                    this.PackageHeightField = value;
                    this.RaisePropertyChanged("PackageHeight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PackageLength {
            get {
                return this.PackageLengthField;
            }
            set {
                if ((this.PackageLengthField.Equals(value) != true)) {
                    this.PackageLengthField = value;
                    this.RaisePropertyChanged("PackageLength");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PackageWidth {
            get {
                return this.PackageWidthField;
            }
            set {
                if ((this.PackageWidthField.Equals(value) != true)) {
                    this.PackageWidthField = value;
                    this.RaisePropertyChanged("PackageWidth");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RecipientIDType {
            get {
                return this.RecipientIDTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.RecipientIDTypeField, value) != true)) {
                    this.RecipientIDTypeField = value;
                    this.RaisePropertyChanged("RecipientIDType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequestId {
            get {
                return this.RequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestIdField, value) != true)) {
                    this.RequestIdField = value;
                    this.RaisePropertyChanged("RequestId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Residential {
            get {
                return this.ResidentialField;
            }
            set {
                if ((this.ResidentialField.Equals(value) != true)) {
                    this.ResidentialField = value;
                    this.RaisePropertyChanged("Residential");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ResidentialSpecified {
            get {
                return this.ResidentialSpecifiedField;
            }
            set {
                if ((this.ResidentialSpecifiedField.Equals(value) != true)) {
                    this.ResidentialSpecifiedField = value;
                    this.RaisePropertyChanged("ResidentialSpecified");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public Address ShipToAddress {
            get {
                return this.ShipToAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipToAddressField, value) != true)) {
                    this.ShipToAddressField = value;
                    this.RaisePropertyChanged("ShipToAddress");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipperTaxID {
            get {
                return this.ShipperTaxIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipperTaxIDField, value) != true)) {
                    this.ShipperTaxIDField = value;
                    this.RaisePropertyChanged("ShipperTaxID");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipperTaxIDType {
            get {
                return this.ShipperTaxIDTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipperTaxIDTypeField, value) != true)) {
                    this.ShipperTaxIDTypeField = value;
                    this.RaisePropertyChanged("ShipperTaxIDType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SubAccountNumber {
            get {
                return this.SubAccountNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.SubAccountNumberField, value) != true)) {
                    this.SubAccountNumberField = value;
                    this.RaisePropertyChanged("SubAccountNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TaxIdNumber {
            get {
                return this.TaxIdNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TaxIdNumberField, value) != true)) {
                    this.TaxIdNumberField = value;
                    this.RaisePropertyChanged("TaxIdNumber");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public Credentials UserCredentials {
            get {
                return this.UserCredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.UserCredentialsField, value) != true)) {
                    this.UserCredentialsField = value;
                    this.RaisePropertyChanged("UserCredentials");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal WeightLbs {
            get {
                return this.WeightLbsField;
            }
            set {
                if ((this.WeightLbsField.Equals(value) != true)) {
                    this.WeightLbsField = value;
                    this.RaisePropertyChanged("WeightLbs");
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
