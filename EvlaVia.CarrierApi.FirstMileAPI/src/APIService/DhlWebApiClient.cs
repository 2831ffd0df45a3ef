namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="GetMeterBalanceRequest", Namespace="Iss.Contracts.Metering")]
[System.SerializableAttribute()]
public class GetMeterBalanceRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
    [System.NonSerializedAttribute()]
    private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

    [System.Runtime.Serialization.OptionalField()]
    private string MeterIdField;

    [System.Runtime.Serialization.OptionalField()]
    private Credentials UserCredentialsField;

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
    public string MeterId {
        get {
            return this.MeterIdField;
        }
        set {
            if ((object.ReferenceEquals(this.MeterIdField, value) != true)) {
                this.MeterIdField = value;
                this.RaisePropertyChanged("MeterId");
            }
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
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

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName) {
        System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="GetMeterBalanceResponse", Namespace="Iss.Contracts.Metering")]
[System.SerializableAttribute()]
public class GetMeterBalanceResponse : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
    [System.NonSerializedAttribute()]
    private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

    [System.Runtime.Serialization.OptionalField()]
    private string[] ErrorsField;

    [System.Runtime.Serialization.OptionalField()]
    private MeterInfo MeterField;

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
    public string[] Errors {
        get {
            return this.ErrorsField;
        }
        set {
            if ((object.ReferenceEquals(this.ErrorsField, value) != true)) {
                this.ErrorsField = value;
                this.RaisePropertyChanged("Errors");
            }
        }
    }

    [System.Runtime.Serialization.DataMemberAttribute()]
    public MeterInfo Meter {
        get {
            return this.MeterField;
        }
        set {
            if ((object.ReferenceEquals(this.MeterField, value) != true)) {
                this.MeterField = value;
                this.RaisePropertyChanged("Meter");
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

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
public class DhlWebApiClient : System.ServiceModel.ClientBase<IDhlWebApi>, IDhlWebApi {
    public DhlWebApiClient() {
    }
    
    public DhlWebApiClient(string endpointConfigurationName) : 
            base(endpointConfigurationName) {
    }
    
    public DhlWebApiClient(string endpointConfigurationName, string remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public DhlWebApiClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(endpointConfigurationName, remoteAddress) {
    }
    
    public DhlWebApiClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
            base(binding, remoteAddress) {
    }
    
    public DhlLabelResponse GetLabel(DhlLabelRequest request) {
        return base.Channel.GetLabel(request);
    }
    
    public System.Threading.Tasks.Task<DhlLabelResponse> GetLabelAsync(DhlLabelRequest request) {
        return base.Channel.GetLabelAsync(request);
    }
    
    public DhlLabelResponse GetReprint(DhlReprintRequest request) {
        return base.Channel.GetReprint(request);
    }
    
    public System.Threading.Tasks.Task<DhlLabelResponse> GetReprintAsync(DhlReprintRequest request) {
        return base.Channel.GetReprintAsync(request);
    }
    
    public CloseDomesticShippingDayResponse CloseDomesticShippingDay(CloseDomesticShippingDayRequest request) {
        return base.Channel.CloseDomesticShippingDay(request);
    }
    
    public System.Threading.Tasks.Task<CloseDomesticShippingDayResponse> CloseDomesticShippingDayAsync(CloseDomesticShippingDayRequest request) {
        return base.Channel.CloseDomesticShippingDayAsync(request);
    }
    
    public InternationalLabelResponse GetInternationalLabel(InternationalLabelRequest request) {
        return base.Channel.GetInternationalLabel(request);
    }
    
    public System.Threading.Tasks.Task<InternationalLabelResponse> GetInternationalLabelAsync(InternationalLabelRequest request) {
        return base.Channel.GetInternationalLabelAsync(request);
    }
    
    public InternationalLabelResponse GetInternationalReprint(DhlReprintRequest request) {
        return base.Channel.GetInternationalReprint(request);
    }
    
    public System.Threading.Tasks.Task<InternationalLabelResponse> GetInternationalReprintAsync(DhlReprintRequest request) {
        return base.Channel.GetInternationalReprintAsync(request);
    }
    
    public DhlCloseInternationalShippingDayResponse CloseInternationalShippingDay(DhlCloseInternationalShippingDayRequest request) {
        return base.Channel.CloseInternationalShippingDay(request);
    }
    
    public System.Threading.Tasks.Task<DhlCloseInternationalShippingDayResponse> CloseInternationalShippingDayAsync(DhlCloseInternationalShippingDayRequest request) {
        return base.Channel.CloseInternationalShippingDayAsync(request);
    }
    
    public DhlCancelInternationalLabelResponse CancelInternationalLabel(DhlCancelInternationalLabelRequest request) {
        return base.Channel.CancelInternationalLabel(request);
    }
    
    public System.Threading.Tasks.Task<DhlCancelInternationalLabelResponse> CancelInternationalLabelAsync(DhlCancelInternationalLabelRequest request) {
        return base.Channel.CancelInternationalLabelAsync(request);
    }
    
    public CancelDomesticLabelResponse CancelDomesticLabel(CancelDomesticLabelRequest request) {
        return base.Channel.CancelDomesticLabel(request);
    }
    
    public System.Threading.Tasks.Task<CancelDomesticLabelResponse> CancelDomesticLabelAsync(CancelDomesticLabelRequest request) {
        return base.Channel.CancelDomesticLabelAsync(request);
    }
    
    public DomesticRateResponse GetRate(DomesticRateRequest request) {
        return base.Channel.GetRate(request);
    }
    
    public System.Threading.Tasks.Task<DomesticRateResponse> GetRateAsync(DomesticRateRequest request) {
        return base.Channel.GetRateAsync(request);
    }
    
    public InternationalRateResponse GetInternationalRate(InternationalRateRequest request) {
        return base.Channel.GetInternationalRate(request);
    }
    
    public System.Threading.Tasks.Task<InternationalRateResponse> GetInternationalRateAsync(InternationalRateRequest request) {
        return base.Channel.GetInternationalRateAsync(request);
    }
    
    public ReprintBOLResponse ReprintDomesticBOL(ReprintBOLRequest request) {
        return base.Channel.ReprintDomesticBOL(request);
    }
    
    public System.Threading.Tasks.Task<ReprintBOLResponse> ReprintDomesticBOLAsync(ReprintBOLRequest request) {
        return base.Channel.ReprintDomesticBOLAsync(request);
    }
    
    public ReprintBOLResponse ReprintInternationalBOL(ReprintBOLRequest request) {
        return base.Channel.ReprintInternationalBOL(request);
    }
    
    public System.Threading.Tasks.Task<ReprintBOLResponse> ReprintInternationalBOLAsync(ReprintBOLRequest request) {
        return base.Channel.ReprintInternationalBOLAsync(request);
    }
    
    public DomesticRatesResponse GetRates(DomesticRatesRequest request) {
        return base.Channel.GetRates(request);
    }
    
    public System.Threading.Tasks.Task<DomesticRatesResponse> GetRatesAsync(DomesticRatesRequest request) {
        return base.Channel.GetRatesAsync(request);
    }
    
    public InternationalRatesResponse GetInternationalRates(InternationalRatesRequest request) {
        return base.Channel.GetInternationalRates(request);
    }
    
    public System.Threading.Tasks.Task<InternationalRatesResponse> GetInternationalRatesAsync(InternationalRatesRequest request) {
        return base.Channel.GetInternationalRatesAsync(request);
    }
    
    public Express1LabelResponse GetExpress1Label(Express1LabelRequest request) {
        return base.Channel.GetExpress1Label(request);
    }
    
    public System.Threading.Tasks.Task<Express1LabelResponse> GetExpress1LabelAsync(Express1LabelRequest request) {
        return base.Channel.GetExpress1LabelAsync(request);
    }
    
    public Express1RatesResponse GetExpress1Rates(Express1RatesRequest request) {
        return base.Channel.GetExpress1Rates(request);
    }
    
    public System.Threading.Tasks.Task<Express1RatesResponse> GetExpress1RatesAsync(Express1RatesRequest request) {
        return base.Channel.GetExpress1RatesAsync(request);
    }
    
    public Express1RateResponse GetExpress1Rate(Express1RateRequest request) {
        return base.Channel.GetExpress1Rate(request);
    }
    
    public System.Threading.Tasks.Task<Express1RateResponse> GetExpress1RateAsync(Express1RateRequest request) {
        return base.Channel.GetExpress1RateAsync(request);
    }
    
    public Express1CancelLabelResponse CancelExpress1Label(Express1CancelLabelRequest request) {
        return base.Channel.CancelExpress1Label(request);
    }
    
    public System.Threading.Tasks.Task<Express1CancelLabelResponse> CancelExpress1LabelAsync(Express1CancelLabelRequest request) {
        return base.Channel.CancelExpress1LabelAsync(request);
    }
    
    public TrackingResponse GetTrackingInfo(TrackingRequest request) {
        return base.Channel.GetTrackingInfo(request);
    }
    
    public System.Threading.Tasks.Task<TrackingResponse> GetTrackingInfoAsync(TrackingRequest request) {
        return base.Channel.GetTrackingInfoAsync(request);
    }
    
    public GetMetersResponse GetMeters(GetMetersRequest request) {
        return base.Channel.GetMeters(request);
    }
    
    public System.Threading.Tasks.Task<GetMetersResponse> GetMetersAsync(GetMetersRequest request) {
        return base.Channel.GetMetersAsync(request);
    }
    
    public AddFundsResponse AddFundsToMeter(AddFundsRequest request) {
        return base.Channel.AddFundsToMeter(request);
    }
    
    public System.Threading.Tasks.Task<AddFundsResponse> AddFundsToMeterAsync(AddFundsRequest request) {
        return base.Channel.AddFundsToMeterAsync(request);
    }
    
    public GetMeterBalanceResponse GetMeterBalance(GetMeterBalanceRequest request) {
        return base.Channel.GetMeterBalance(request);
    }
    
    public System.Threading.Tasks.Task<GetMeterBalanceResponse> GetMeterBalanceAsync(GetMeterBalanceRequest request) {
        return base.Channel.GetMeterBalanceAsync(request);
    }
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// Ancillary endorsement.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="AncillaryEndorsement", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
public enum AncillaryEndorsement {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    None = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ElectronicServiceRequested = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    AddressServiceRequested = 2,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ReturnServiceRequested = 3,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ChangeServiceRequested = 4,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ForwardingServiceRequested = 5,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    TempReturnServiceRequested = 6,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NoEndorsement = 7,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// BOL format.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="BOLType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
public enum BOLType {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Default = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Summary = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Detailed = 2,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="BilledWeightType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
public enum BilledWeightType {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Actual = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Dimensional = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Balloon = 2,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Cubic = 3,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// Dangerous Goods Accessible Type
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="DangerousGoodsAccessibility", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
public enum DangerousGoodsAccessibility {
    
    /// <summary>
    /// Type not specified.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UNKNOWN = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ACCESSIBLE = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    INACCESSIBLE = 2,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// Dangerous Goods Type
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="DangerousGoodsCodes", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
public enum DangerousGoodsCodes {
    
    /// <summary>
    /// Type not specified.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UNKNOWN = 0,
    
    /// <summary>
    /// Lithium Metal in Equipment
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LithiumMetalInEquipment = 1,
    
    /// <summary>
    /// Lithium Metal Packed with Equipment
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LithiumMetalPackedWithEquipment = 2,
    
    /// <summary>
    /// Lithium Metal Stand Alone
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LithiumMetalStandAlone = 3,
    
    /// <summary>
    /// Lithium Ion in Equipment
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LithiumIonInEquipment = 4,
    
    /// <summary>
    /// Lithium Ion Packed with Equipment
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LithiumIonPackedWithEquipment = 5,
    
    /// <summary>
    /// Lithium Ion Stand Alone
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LithiumIonStandAlone = 6,
    
    /// <summary>
    /// Lithium Ground Only
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LithiumGroundOnly = 7,
    
    /// <summary>
    /// Other Regulated Material - Domestics
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ORMD = 8,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    SmallQuantityProvision = 9,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    HAZARDOUS_MATERIALS = 10,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// Dangerous Goods Regulation Type.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="DangerousGoodsRegulationType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
public enum DangerousGoodsRegulationType {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UNKNOWN = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ADR = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DOT = 2,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    IATA = 3,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ORMD = 4,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// Barcode type.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="DhlBarcodeType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
public enum DhlBarcodeType {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Code128 = 5,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Code39 = 3,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    CodeI2Of5 = 9,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// Document image format.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="DocImageFormats", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
public enum DocImageFormats {
    
    /// <summary>
    /// Portable Document Format.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PDF = 0,
    
    /// <summary>
    /// Portable Network Graphics.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PNG = 1,
    
    /// <summary>
    /// Tagged Image File Format.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    TIFF = 2,
    
    /// <summary>
    /// Graphics Interchange Format.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    GIF = 3,
    
    /// <summary>
    /// Joint Photographic Experts Group.
    /// </summary>
    [System.Runtime.Serialization.EnumMemberAttribute()]
    JPEG = 4,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
/// <summary>
/// Document image type.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="DocImageTypes", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
public enum DocImageTypes {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    HWB = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    INV = 1,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PNV = 2,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    COO = 3,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NAF = 4,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    CIN = 5,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DCL = 6,
}
}

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService {
[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
[System.Runtime.Serialization.DataContractAttribute(Name="DomesticLabelType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
public enum DomesticLabelType {
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Unknown = 0,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmBpmExpedited = 76,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmBpmGround = 77,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmMediaMailGround = 80,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmParcelsExpedited = 81,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmParcelsGround = 82,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmParcelPlusGround = 83,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmParcelPlusExpedited = 36,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmFlatsExpedited = 72,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmFlatsGround = 73,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlFirstClassParcels = 261,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlFirstClassFlats = 262,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlPriorityMail = 70,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmMarketingParcelGround = 383,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmMarketingParcelExpedited = 384,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_2_DAY = 385,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_EXPRESS_SAVER = 386,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_GROUND = 387,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_GROUND_HOME_DELIVERY = 388,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_PRIORITY_OVERNIGHT = 389,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_STANDARD_OVERNIGHT = 390,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_PARCEL_SELECT_LIGHTWEIGHT = 391,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_PARCEL_SELECT = 392,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_MEDIA_MAIL = 393,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_BPM = 394,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_SMARTPOST_RETURNS = 395,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlEasyReturnPlus = 491,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlEasyReturnLight = 531,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlEasyReturnGround = 532,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PmodFirstClass = 533,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PmodPriority = 534,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PmodBPM = 535,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PmodMediaMail = 536,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PmodParcelSelect = 537,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PmodMarketingParcel = 538,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PmodPSLightweight = 539,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OnTracFirstClass = 540,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OnTracPriority = 541,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OnTracParcelSelectLightweight = 542,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OnTracParcelSelect = 543,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OnTracBPM = 544,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OnTracMediaMail = 545,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    BestRate = 546,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    BestRoute = 547,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    XParcelGround = 548,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    XParcelExpedited = 549,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileSameDay = 550,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSFirstClassPackage = 551,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailPackage = 552,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailFlatRateEnvelope = 553,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailLegalFlatRateEnvelope = 554,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailPaddedFlatRateEnvelope = 555,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailSmallFlatRateBox = 556,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailMediumFlatRateBox = 557,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailLargeFlatRateBox = 558,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailAPO_FPO_DPO_LargeFlatRateBox = 559,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailCubicPackage = 560,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailExpressPackage = 561,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailExpressFlatRateEnvelope = 562,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailExpressLegalFlatRateEnvelope = 563,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailExpressPaddedFlatRateEnvelope = 564,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPSNextDayAir = 569,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPS2DayAir = 570,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPSGround = 571,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPS3DaySelect = 572,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPSNextDayAirSaver = 573,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPSNextDayAirEarlyAM = 574,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPS2DayAirAM = 575,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    DhlSmExpeditedMax = 631,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPSSurepost = 576,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UPSSurepostLightweight = 577,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailRegionalRateBoxA = 578,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPSPriorityMailRegionalRateBoxB = 579,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileParcelSelect = 580,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileParcelSelectLightweight = 581,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NewgisticsPSLightweight = 582,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    NewgisticsParcelSelect = 583,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    XParcelReturns = 584,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    XParcelMax = 585,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileGround = 587,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileExpedited = 588,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMilePriority = 589,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileNextDay = 590,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    XParcelPriority = 591,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_2_DAY_LETTER = 592,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_EXPRESS_SAVER_LETTER = 593,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_PRIORITY_OVERNIGHT_LETTER = 594,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_STANDARD_OVERNIGHT_LETTER = 595,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    XParcelExpeditedPlus = 596,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PitneyBowesBPM = 597,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PitneyBowesMarketingMailFlats = 598,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PitneyBowesFirstClassFlats = 599,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PCF_RegionalParcelDelivery = 600,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OLX_RegionalParcelDelivery = 601,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    OnTrac_Ground_RegionalParcelDelivery = 602,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LSO_Ground_RegionalParcelDelivery = 603,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LSO_ECommerce_RegionalParcelDelivery = 604,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    LZR_Ground_RegionalParcelDelivery = 605,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UDS_ND_RegionalParcelDelivery = 606,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    TFC_NextDay_RegionalParcelDelivery = 607,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ACI_Parcel_Select = 608,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ACI_PS_Lightweight = 609,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PO_USPSPriorityMailPackage = 610,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PO_USPSPriorityMailCubicPackage = 611,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PO_USPSPriorityMailFlatRateEnvelope = 612,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PO_USPSPriorityMailLegalFlatRateEnvelope = 613,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PO_USPSPriorityMailPaddedFlatRateEnvelope = 614,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PO_USPSPriorityMailSmallFlatRateBox = 615,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    PO_USPSPriorityMailMediumFlatRateBox = 616,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPS_GA_Under1Lb = 617,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPS_GA_Over1Lb = 618,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPS_GA_Cubic = 619,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPS_GA_Returns_Under1Lb = 620,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    USPS_GA_Returns_Over1Lb = 621,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileMediaMail = 622,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FirstMileBPM = 623,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    ACI_Direct_RegionalParcelDelivery = 624,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_1R_2Day_Envelope = 625,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_1R_2Day_Pak = 626,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_1R_2Day_Small_Box = 627,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_1R_2Day_Medium_Box = 628,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_1R_2Day_Large_Box = 629,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    FEDEX_1R_2Day_Extra_Large_Box = 630,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    UNI_Ground_RegionalParcelDelivery = 633,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    Veho_Value_RegionalParcelDelivery = 634,
    
    [System.Runtime.Serialization.EnumMemberAttribute()]
    AMZN_Ground_ParcelDelivery = 635,
}
}
