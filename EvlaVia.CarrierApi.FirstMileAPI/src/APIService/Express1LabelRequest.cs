using System.Runtime.Serialization;

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Express1LabelRequest", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public class Express1LabelRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool AutomationRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BpodClientDunsNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CODAmountField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContentsExplanationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ContentsTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CostCenterField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.Credentials CredentialsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsCertifyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsCountry1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsCountry2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsCountry3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsCountry4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsCountry5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsDescription1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsDescription2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsDescription3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsDescription4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsDescription5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsFormImageFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsFormImageResolutionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsFormTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.CustomsInfo CustomsInfoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsQuantity1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsQuantity2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsQuantity3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsQuantity4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsQuantity5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CustomsSignerField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float CustomsValue1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float CustomsValue2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float CustomsValue3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float CustomsValue4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float CustomsValue5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsWeight1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsWeight2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsWeight3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsWeight4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint CustomsWeight5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DateAdvanceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EelPfcField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.EntryFacility EntryFacilityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromEMailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromPostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromZIP4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ImageFormatField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1ImageResolution ImageResolutionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1ImageRotation ImageRotationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IncludePostageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InsuredValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IntegratedFormTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTestField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1LabelSize LabelSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool MachinableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1MailClass MailClassField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.Dimensions MailpieceDimensionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1MailPieceShape MailpieceShapeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NoWeekendDeliveryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NonDeliveryOptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OriginCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string POZipCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartnerCustomerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PartnerTransactionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReferenceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double RegisteredMailValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ReplyPostageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RequesterIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.ResponseOptions ResponseOptionsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnAddress1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnAddress2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnAddress3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ReturnAddress4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RubberStamp1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RubberStamp2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RubberStamp3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.ServiceLevel ServiceLevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.SpecialServices ServicesField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ShipTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ShowReturnAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool SignatureWaiverField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private EvlaVia.CarrierApi.FirstMileAPI.APIService.SortType SortTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool StealthField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SundayHolidayDeliveryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToAddress1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToAddress2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToAddress3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToAddress4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToCityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToCompanyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToCountryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToCountryCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToDeliveryPointField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToEMailField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToPhoneField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToPostalCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToStateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToZIP4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TrackingNumberField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ValidateAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private float ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double WeightOzField;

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
        public bool AutomationRate {
            get {
                return this.AutomationRateField;
            }
            set {
                if ((this.AutomationRateField.Equals(value) != true)) {
                    this.AutomationRateField = value;
                    this.RaisePropertyChanged("AutomationRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BpodClientDunsNumber {
            get {
                return this.BpodClientDunsNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.BpodClientDunsNumberField, value) != true)) {
                    this.BpodClientDunsNumberField = value;
                    this.RaisePropertyChanged("BpodClientDunsNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double CODAmount {
            get {
                return this.CODAmountField;
            }
            set {
                if ((this.CODAmountField.Equals(value) != true)) {
                    this.CODAmountField = value;
                    this.RaisePropertyChanged("CODAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContentsExplanation {
            get {
                return this.ContentsExplanationField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentsExplanationField, value) != true)) {
                    this.ContentsExplanationField = value;
                    this.RaisePropertyChanged("ContentsExplanation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ContentsType {
            get {
                return this.ContentsTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentsTypeField, value) != true)) {
                    this.ContentsTypeField = value;
                    this.RaisePropertyChanged("ContentsType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int CostCenter {
            get {
                return this.CostCenterField;
            }
            set {
                if ((this.CostCenterField.Equals(value) != true)) {
                    this.CostCenterField = value;
                    this.RaisePropertyChanged("CostCenter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.Credentials Credentials {
            get {
                return this.CredentialsField;
            }
            set {
                if ((object.ReferenceEquals(this.CredentialsField, value) != true)) {
                    this.CredentialsField = value;
                    this.RaisePropertyChanged("Credentials");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsCertify {
            get {
                return this.CustomsCertifyField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsCertifyField, value) != true)) {
                    this.CustomsCertifyField = value;
                    this.RaisePropertyChanged("CustomsCertify");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsCountry1 {
            get {
                return this.CustomsCountry1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsCountry1Field, value) != true)) {
                    this.CustomsCountry1Field = value;
                    this.RaisePropertyChanged("CustomsCountry1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsCountry2 {
            get {
                return this.CustomsCountry2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsCountry2Field, value) != true)) {
                    this.CustomsCountry2Field = value;
                    this.RaisePropertyChanged("CustomsCountry2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsCountry3 {
            get {
                return this.CustomsCountry3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsCountry3Field, value) != true)) {
                    this.CustomsCountry3Field = value;
                    this.RaisePropertyChanged("CustomsCountry3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsCountry4 {
            get {
                return this.CustomsCountry4Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsCountry4Field, value) != true)) {
                    this.CustomsCountry4Field = value;
                    this.RaisePropertyChanged("CustomsCountry4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsCountry5 {
            get {
                return this.CustomsCountry5Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsCountry5Field, value) != true)) {
                    this.CustomsCountry5Field = value;
                    this.RaisePropertyChanged("CustomsCountry5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsDescription1 {
            get {
                return this.CustomsDescription1Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsDescription1Field, value) != true)) {
                    this.CustomsDescription1Field = value;
                    this.RaisePropertyChanged("CustomsDescription1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsDescription2 {
            get {
                return this.CustomsDescription2Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsDescription2Field, value) != true)) {
                    this.CustomsDescription2Field = value;
                    this.RaisePropertyChanged("CustomsDescription2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsDescription3 {
            get {
                return this.CustomsDescription3Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsDescription3Field, value) != true)) {
                    this.CustomsDescription3Field = value;
                    this.RaisePropertyChanged("CustomsDescription3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsDescription4 {
            get {
                return this.CustomsDescription4Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsDescription4Field, value) != true)) {
                    this.CustomsDescription4Field = value;
                    this.RaisePropertyChanged("CustomsDescription4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsDescription5 {
            get {
                return this.CustomsDescription5Field;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsDescription5Field, value) != true)) {
                    this.CustomsDescription5Field = value;
                    this.RaisePropertyChanged("CustomsDescription5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsFormImageFormat {
            get {
                return this.CustomsFormImageFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsFormImageFormatField, value) != true)) {
                    this.CustomsFormImageFormatField = value;
                    this.RaisePropertyChanged("CustomsFormImageFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsFormImageResolution {
            get {
                return this.CustomsFormImageResolutionField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsFormImageResolutionField, value) != true)) {
                    this.CustomsFormImageResolutionField = value;
                    this.RaisePropertyChanged("CustomsFormImageResolution");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsFormType {
            get {
                return this.CustomsFormTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsFormTypeField, value) != true)) {
                    this.CustomsFormTypeField = value;
                    this.RaisePropertyChanged("CustomsFormType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.CustomsInfo CustomsInfo {
            get {
                return this.CustomsInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsInfoField, value) != true)) {
                    this.CustomsInfoField = value;
                    this.RaisePropertyChanged("CustomsInfo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsQuantity1 {
            get {
                return this.CustomsQuantity1Field;
            }
            set {
                if ((this.CustomsQuantity1Field.Equals(value) != true)) {
                    this.CustomsQuantity1Field = value;
                    this.RaisePropertyChanged("CustomsQuantity1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsQuantity2 {
            get {
                return this.CustomsQuantity2Field;
            }
            set {
                if ((this.CustomsQuantity2Field.Equals(value) != true)) {
                    this.CustomsQuantity2Field = value;
                    this.RaisePropertyChanged("CustomsQuantity2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsQuantity3 {
            get {
                return this.CustomsQuantity3Field;
            }
            set {
                if ((this.CustomsQuantity3Field.Equals(value) != true)) {
                    this.CustomsQuantity3Field = value;
                    this.RaisePropertyChanged("CustomsQuantity3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsQuantity4 {
            get {
                return this.CustomsQuantity4Field;
            }
            set {
                if ((this.CustomsQuantity4Field.Equals(value) != true)) {
                    this.CustomsQuantity4Field = value;
                    this.RaisePropertyChanged("CustomsQuantity4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsQuantity5 {
            get {
                return this.CustomsQuantity5Field;
            }
            set {
                if ((this.CustomsQuantity5Field.Equals(value) != true)) {
                    this.CustomsQuantity5Field = value;
                    this.RaisePropertyChanged("CustomsQuantity5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomsSigner {
            get {
                return this.CustomsSignerField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomsSignerField, value) != true)) {
                    this.CustomsSignerField = value;
                    this.RaisePropertyChanged("CustomsSigner");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float CustomsValue1 {
            get {
                return this.CustomsValue1Field;
            }
            set {
                if ((this.CustomsValue1Field.Equals(value) != true)) {
                    this.CustomsValue1Field = value;
                    this.RaisePropertyChanged("CustomsValue1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float CustomsValue2 {
            get {
                return this.CustomsValue2Field;
            }
            set {
                if ((this.CustomsValue2Field.Equals(value) != true)) {
                    this.CustomsValue2Field = value;
                    this.RaisePropertyChanged("CustomsValue2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float CustomsValue3 {
            get {
                return this.CustomsValue3Field;
            }
            set {
                if ((this.CustomsValue3Field.Equals(value) != true)) {
                    this.CustomsValue3Field = value;
                    this.RaisePropertyChanged("CustomsValue3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float CustomsValue4 {
            get {
                return this.CustomsValue4Field;
            }
            set {
                if ((this.CustomsValue4Field.Equals(value) != true)) {
                    this.CustomsValue4Field = value;
                    this.RaisePropertyChanged("CustomsValue4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float CustomsValue5 {
            get {
                return this.CustomsValue5Field;
            }
            set {
                if ((this.CustomsValue5Field.Equals(value) != true)) {
                    this.CustomsValue5Field = value;
                    this.RaisePropertyChanged("CustomsValue5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsWeight1 {
            get {
                return this.CustomsWeight1Field;
            }
            set {
                if ((this.CustomsWeight1Field.Equals(value) != true)) {
                    this.CustomsWeight1Field = value;
                    this.RaisePropertyChanged("CustomsWeight1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsWeight2 {
            get {
                return this.CustomsWeight2Field;
            }
            set {
                if ((this.CustomsWeight2Field.Equals(value) != true)) {
                    this.CustomsWeight2Field = value;
                    this.RaisePropertyChanged("CustomsWeight2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsWeight3 {
            get {
                return this.CustomsWeight3Field;
            }
            set {
                if ((this.CustomsWeight3Field.Equals(value) != true)) {
                    this.CustomsWeight3Field = value;
                    this.RaisePropertyChanged("CustomsWeight3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsWeight4 {
            get {
                return this.CustomsWeight4Field;
            }
            set {
                if ((this.CustomsWeight4Field.Equals(value) != true)) {
                    this.CustomsWeight4Field = value;
                    this.RaisePropertyChanged("CustomsWeight4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint CustomsWeight5 {
            get {
                return this.CustomsWeight5Field;
            }
            set {
                if ((this.CustomsWeight5Field.Equals(value) != true)) {
                    this.CustomsWeight5Field = value;
                    this.RaisePropertyChanged("CustomsWeight5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int DateAdvance {
            get {
                return this.DateAdvanceField;
            }
            set {
                if ((this.DateAdvanceField.Equals(value) != true)) {
                    this.DateAdvanceField = value;
                    this.RaisePropertyChanged("DateAdvance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EelPfc {
            get {
                return this.EelPfcField;
            }
            set {
                if ((object.ReferenceEquals(this.EelPfcField, value) != true)) {
                    this.EelPfcField = value;
                    this.RaisePropertyChanged("EelPfc");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.EntryFacility EntryFacility {
            get {
                return this.EntryFacilityField;
            }
            set {
                if ((this.EntryFacilityField.Equals(value) != true)) {
                    this.EntryFacilityField = value;
                    this.RaisePropertyChanged("EntryFacility");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromCity {
            get {
                return this.FromCityField;
            }
            set {
                if ((object.ReferenceEquals(this.FromCityField, value) != true)) {
                    this.FromCityField = value;
                    this.RaisePropertyChanged("FromCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromCompany {
            get {
                return this.FromCompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.FromCompanyField, value) != true)) {
                    this.FromCompanyField = value;
                    this.RaisePropertyChanged("FromCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromCountry {
            get {
                return this.FromCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.FromCountryField, value) != true)) {
                    this.FromCountryField = value;
                    this.RaisePropertyChanged("FromCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromEMail {
            get {
                return this.FromEMailField;
            }
            set {
                if ((object.ReferenceEquals(this.FromEMailField, value) != true)) {
                    this.FromEMailField = value;
                    this.RaisePropertyChanged("FromEMail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromName {
            get {
                return this.FromNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FromNameField, value) != true)) {
                    this.FromNameField = value;
                    this.RaisePropertyChanged("FromName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromPhone {
            get {
                return this.FromPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.FromPhoneField, value) != true)) {
                    this.FromPhoneField = value;
                    this.RaisePropertyChanged("FromPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromPostalCode {
            get {
                return this.FromPostalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.FromPostalCodeField, value) != true)) {
                    this.FromPostalCodeField = value;
                    this.RaisePropertyChanged("FromPostalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromState {
            get {
                return this.FromStateField;
            }
            set {
                if ((object.ReferenceEquals(this.FromStateField, value) != true)) {
                    this.FromStateField = value;
                    this.RaisePropertyChanged("FromState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string FromZIP4 {
            get {
                return this.FromZIP4Field;
            }
            set {
                if ((object.ReferenceEquals(this.FromZIP4Field, value) != true)) {
                    this.FromZIP4Field = value;
                    this.RaisePropertyChanged("FromZIP4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ImageFormat {
            get {
                return this.ImageFormatField;
            }
            set {
                if ((object.ReferenceEquals(this.ImageFormatField, value) != true)) {
                    this.ImageFormatField = value;
                    this.RaisePropertyChanged("ImageFormat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1ImageResolution ImageResolution {
            get {
                return this.ImageResolutionField;
            }
            set {
                if ((this.ImageResolutionField.Equals(value) != true)) {
                    this.ImageResolutionField = value;
                    this.RaisePropertyChanged("ImageResolution");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1ImageRotation ImageRotation {
            get {
                return this.ImageRotationField;
            }
            set {
                if ((this.ImageRotationField.Equals(value) != true)) {
                    this.ImageRotationField = value;
                    this.RaisePropertyChanged("ImageRotation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludePostage {
            get {
                return this.IncludePostageField;
            }
            set {
                if ((this.IncludePostageField.Equals(value) != true)) {
                    this.IncludePostageField = value;
                    this.RaisePropertyChanged("IncludePostage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string InsuredValue {
            get {
                return this.InsuredValueField;
            }
            set {
                if ((object.ReferenceEquals(this.InsuredValueField, value) != true)) {
                    this.InsuredValueField = value;
                    this.RaisePropertyChanged("InsuredValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IntegratedFormType {
            get {
                return this.IntegratedFormTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.IntegratedFormTypeField, value) != true)) {
                    this.IntegratedFormTypeField = value;
                    this.RaisePropertyChanged("IntegratedFormType");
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
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1LabelSize LabelSize {
            get {
                return this.LabelSizeField;
            }
            set {
                if ((this.LabelSizeField.Equals(value) != true)) {
                    this.LabelSizeField = value;
                    this.RaisePropertyChanged("LabelSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Machinable {
            get {
                return this.MachinableField;
            }
            set {
                if ((this.MachinableField.Equals(value) != true)) {
                    this.MachinableField = value;
                    this.RaisePropertyChanged("Machinable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1MailClass MailClass {
            get {
                return this.MailClassField;
            }
            set {
                if ((this.MailClassField.Equals(value) != true)) {
                    this.MailClassField = value;
                    this.RaisePropertyChanged("MailClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.Dimensions MailpieceDimensions {
            get {
                return this.MailpieceDimensionsField;
            }
            set {
                if ((object.ReferenceEquals(this.MailpieceDimensionsField, value) != true)) {
                    this.MailpieceDimensionsField = value;
                    this.RaisePropertyChanged("MailpieceDimensions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.Express1MailPieceShape MailpieceShape {
            get {
                return this.MailpieceShapeField;
            }
            set {
                if ((this.MailpieceShapeField.Equals(value) != true)) {
                    this.MailpieceShapeField = value;
                    this.RaisePropertyChanged("MailpieceShape");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool NoWeekendDelivery {
            get {
                return this.NoWeekendDeliveryField;
            }
            set {
                if ((this.NoWeekendDeliveryField.Equals(value) != true)) {
                    this.NoWeekendDeliveryField = value;
                    this.RaisePropertyChanged("NoWeekendDelivery");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NonDeliveryOption {
            get {
                return this.NonDeliveryOptionField;
            }
            set {
                if ((object.ReferenceEquals(this.NonDeliveryOptionField, value) != true)) {
                    this.NonDeliveryOptionField = value;
                    this.RaisePropertyChanged("NonDeliveryOption");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string OriginCountry {
            get {
                return this.OriginCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.OriginCountryField, value) != true)) {
                    this.OriginCountryField = value;
                    this.RaisePropertyChanged("OriginCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string POZipCode {
            get {
                return this.POZipCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.POZipCodeField, value) != true)) {
                    this.POZipCodeField = value;
                    this.RaisePropertyChanged("POZipCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerCustomerID {
            get {
                return this.PartnerCustomerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.PartnerCustomerIDField, value) != true)) {
                    this.PartnerCustomerIDField = value;
                    this.RaisePropertyChanged("PartnerCustomerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PartnerTransactionID {
            get {
                return this.PartnerTransactionIDField;
            }
            set {
                if ((object.ReferenceEquals(this.PartnerTransactionIDField, value) != true)) {
                    this.PartnerTransactionIDField = value;
                    this.RaisePropertyChanged("PartnerTransactionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReferenceID {
            get {
                return this.ReferenceIDField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceIDField, value) != true)) {
                    this.ReferenceIDField = value;
                    this.RaisePropertyChanged("ReferenceID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double RegisteredMailValue {
            get {
                return this.RegisteredMailValueField;
            }
            set {
                if ((this.RegisteredMailValueField.Equals(value) != true)) {
                    this.RegisteredMailValueField = value;
                    this.RaisePropertyChanged("RegisteredMailValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ReplyPostage {
            get {
                return this.ReplyPostageField;
            }
            set {
                if ((this.ReplyPostageField.Equals(value) != true)) {
                    this.ReplyPostageField = value;
                    this.RaisePropertyChanged("ReplyPostage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RequesterID {
            get {
                return this.RequesterIDField;
            }
            set {
                if ((object.ReferenceEquals(this.RequesterIDField, value) != true)) {
                    this.RequesterIDField = value;
                    this.RaisePropertyChanged("RequesterID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.ResponseOptions ResponseOptions {
            get {
                return this.ResponseOptionsField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseOptionsField, value) != true)) {
                    this.ResponseOptionsField = value;
                    this.RaisePropertyChanged("ResponseOptions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnAddress1 {
            get {
                return this.ReturnAddress1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnAddress1Field, value) != true)) {
                    this.ReturnAddress1Field = value;
                    this.RaisePropertyChanged("ReturnAddress1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnAddress2 {
            get {
                return this.ReturnAddress2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnAddress2Field, value) != true)) {
                    this.ReturnAddress2Field = value;
                    this.RaisePropertyChanged("ReturnAddress2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnAddress3 {
            get {
                return this.ReturnAddress3Field;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnAddress3Field, value) != true)) {
                    this.ReturnAddress3Field = value;
                    this.RaisePropertyChanged("ReturnAddress3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReturnAddress4 {
            get {
                return this.ReturnAddress4Field;
            }
            set {
                if ((object.ReferenceEquals(this.ReturnAddress4Field, value) != true)) {
                    this.ReturnAddress4Field = value;
                    this.RaisePropertyChanged("ReturnAddress4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RubberStamp1 {
            get {
                return this.RubberStamp1Field;
            }
            set {
                if ((object.ReferenceEquals(this.RubberStamp1Field, value) != true)) {
                    this.RubberStamp1Field = value;
                    this.RaisePropertyChanged("RubberStamp1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RubberStamp2 {
            get {
                return this.RubberStamp2Field;
            }
            set {
                if ((object.ReferenceEquals(this.RubberStamp2Field, value) != true)) {
                    this.RubberStamp2Field = value;
                    this.RaisePropertyChanged("RubberStamp2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RubberStamp3 {
            get {
                return this.RubberStamp3Field;
            }
            set {
                if ((object.ReferenceEquals(this.RubberStamp3Field, value) != true)) {
                    this.RubberStamp3Field = value;
                    this.RaisePropertyChanged("RubberStamp3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.ServiceLevel ServiceLevel {
            get {
                return this.ServiceLevelField;
            }
            set {
                if ((this.ServiceLevelField.Equals(value) != true)) {
                    this.ServiceLevelField = value;
                    this.RaisePropertyChanged("ServiceLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.SpecialServices Services {
            get {
                return this.ServicesField;
            }
            set {
                if ((object.ReferenceEquals(this.ServicesField, value) != true)) {
                    this.ServicesField = value;
                    this.RaisePropertyChanged("Services");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipDate {
            get {
                return this.ShipDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipDateField, value) != true)) {
                    this.ShipDateField = value;
                    this.RaisePropertyChanged("ShipDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShipTime {
            get {
                return this.ShipTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.ShipTimeField, value) != true)) {
                    this.ShipTimeField = value;
                    this.RaisePropertyChanged("ShipTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ShowReturnAddress {
            get {
                return this.ShowReturnAddressField;
            }
            set {
                if ((this.ShowReturnAddressField.Equals(value) != true)) {
                    this.ShowReturnAddressField = value;
                    this.RaisePropertyChanged("ShowReturnAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool SignatureWaiver {
            get {
                return this.SignatureWaiverField;
            }
            set {
                if ((this.SignatureWaiverField.Equals(value) != true)) {
                    this.SignatureWaiverField = value;
                    this.RaisePropertyChanged("SignatureWaiver");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EvlaVia.CarrierApi.FirstMileAPI.APIService.SortType SortType {
            get {
                return this.SortTypeField;
            }
            set {
                if ((this.SortTypeField.Equals(value) != true)) {
                    this.SortTypeField = value;
                    this.RaisePropertyChanged("SortType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Stealth {
            get {
                return this.StealthField;
            }
            set {
                if ((this.StealthField.Equals(value) != true)) {
                    this.StealthField = value;
                    this.RaisePropertyChanged("Stealth");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SundayHolidayDelivery {
            get {
                return this.SundayHolidayDeliveryField;
            }
            set {
                if ((object.ReferenceEquals(this.SundayHolidayDeliveryField, value) != true)) {
                    this.SundayHolidayDeliveryField = value;
                    this.RaisePropertyChanged("SundayHolidayDelivery");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToAddress1 {
            get {
                return this.ToAddress1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ToAddress1Field, value) != true)) {
                    this.ToAddress1Field = value;
                    this.RaisePropertyChanged("ToAddress1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToAddress2 {
            get {
                return this.ToAddress2Field;
            }
            set {
                if ((object.ReferenceEquals(this.ToAddress2Field, value) != true)) {
                    this.ToAddress2Field = value;
                    this.RaisePropertyChanged("ToAddress2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToAddress3 {
            get {
                return this.ToAddress3Field;
            }
            set {
                if ((object.ReferenceEquals(this.ToAddress3Field, value) != true)) {
                    this.ToAddress3Field = value;
                    this.RaisePropertyChanged("ToAddress3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToAddress4 {
            get {
                return this.ToAddress4Field;
            }
            set {
                if ((object.ReferenceEquals(this.ToAddress4Field, value) != true)) {
                    this.ToAddress4Field = value;
                    this.RaisePropertyChanged("ToAddress4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToCity {
            get {
                return this.ToCityField;
            }
            set {
                if ((object.ReferenceEquals(this.ToCityField, value) != true)) {
                    this.ToCityField = value;
                    this.RaisePropertyChanged("ToCity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToCompany {
            get {
                return this.ToCompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.ToCompanyField, value) != true)) {
                    this.ToCompanyField = value;
                    this.RaisePropertyChanged("ToCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToCountry {
            get {
                return this.ToCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.ToCountryField, value) != true)) {
                    this.ToCountryField = value;
                    this.RaisePropertyChanged("ToCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToCountryCode {
            get {
                return this.ToCountryCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ToCountryCodeField, value) != true)) {
                    this.ToCountryCodeField = value;
                    this.RaisePropertyChanged("ToCountryCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToDeliveryPoint {
            get {
                return this.ToDeliveryPointField;
            }
            set {
                if ((object.ReferenceEquals(this.ToDeliveryPointField, value) != true)) {
                    this.ToDeliveryPointField = value;
                    this.RaisePropertyChanged("ToDeliveryPoint");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToEMail {
            get {
                return this.ToEMailField;
            }
            set {
                if ((object.ReferenceEquals(this.ToEMailField, value) != true)) {
                    this.ToEMailField = value;
                    this.RaisePropertyChanged("ToEMail");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToName {
            get {
                return this.ToNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ToNameField, value) != true)) {
                    this.ToNameField = value;
                    this.RaisePropertyChanged("ToName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToPhone {
            get {
                return this.ToPhoneField;
            }
            set {
                if ((object.ReferenceEquals(this.ToPhoneField, value) != true)) {
                    this.ToPhoneField = value;
                    this.RaisePropertyChanged("ToPhone");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToPostalCode {
            get {
                return this.ToPostalCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ToPostalCodeField, value) != true)) {
                    this.ToPostalCodeField = value;
                    this.RaisePropertyChanged("ToPostalCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToState {
            get {
                return this.ToStateField;
            }
            set {
                if ((object.ReferenceEquals(this.ToStateField, value) != true)) {
                    this.ToStateField = value;
                    this.RaisePropertyChanged("ToState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ToZIP4 {
            get {
                return this.ToZIP4Field;
            }
            set {
                if ((object.ReferenceEquals(this.ToZIP4Field, value) != true)) {
                    this.ToZIP4Field = value;
                    this.RaisePropertyChanged("ToZIP4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TrackingNumber {
            get {
                return this.TrackingNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.TrackingNumberField, value) != true)) {
                    this.TrackingNumberField = value;
                    this.RaisePropertyChanged("TrackingNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ValidateAddress {
            get {
                return this.ValidateAddressField;
            }
            set {
                if ((this.ValidateAddressField.Equals(value) != true)) {
                    this.ValidateAddressField = value;
                    this.RaisePropertyChanged("ValidateAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public float Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double WeightOz {
            get {
                return this.WeightOzField;
            }
            set {
                if ((this.WeightOzField.Equals(value) != true)) {
                    this.WeightOzField = value;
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
}
