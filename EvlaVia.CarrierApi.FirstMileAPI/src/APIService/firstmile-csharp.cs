using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading.Tasks;

namespace EvlaVia.CarrierApi.FirstMileAPI.APIService
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EntryFacility", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public enum EntryFacility : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DBMC = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DDU = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DSCF = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OBMC = 4,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Express1ImageResolution", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public enum Express1ImageResolution : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DPI300 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DPI203 = 1,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Express1ImageRotation", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public enum Express1ImageRotation : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rotate90 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rotate180 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Rotate270 = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Express1LabelSize", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public enum Express1LabelSize : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label4X6 = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label4X5 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label4X4_5 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DocTab = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label4X8 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label7X3 = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label6X4 = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Dymo30384 = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnvelopeSize10 = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Mailer7X5 = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label7X4 = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label8X3 = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Booklet = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label4X6C = 13,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Express1MailClass", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public enum Express1MailClass : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Express = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Priority = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpressMailInternational = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PriorityMailInternational = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        First = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PriorityExpress = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstClassMailInternational = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Express1MailPieceShape", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Express1")]
    public enum Express1MailPieceShape : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Card = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Letter = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Flat = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Parcel = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LargeParcel = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IrregularParcel = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatRateEnvelope = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatRatePaddedEnvelope = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatRateGiftCardEnvelope = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatRateWindowEnvelope = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatRateCardobardEnvelope = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmallFlatRateEnvelope = 12,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SmallFlatRateBox = 13,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MediumFlatRateBox = 14,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LargeFlatRateBox = 15,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DVDFlatRateBox = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LargeVideoFlatRateBox = 17,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegionalRateBoxA = 18,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegionalRateBoxB = 19,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RegionalRateBoxC = 20,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        LargeFlatRateBoardGameBox = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HalfTrayBox = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullTrayBox = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EMMTrayBox = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FlatTubTrayBox = 25,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="APIService.IDhlWebApi")]
    public interface IDhlWebApi
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetLabel", ReplyAction="http://tempuri.org/IDhlWebApi/GetLabelResponse")]
        DhlLabelResponse GetLabel(DhlLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetLabel", ReplyAction="http://tempuri.org/IDhlWebApi/GetLabelResponse")]
        System.Threading.Tasks.Task<DhlLabelResponse> GetLabelAsync(DhlLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetReprint", ReplyAction="http://tempuri.org/IDhlWebApi/GetReprintResponse")]
        DhlLabelResponse GetReprint(DhlReprintRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetReprint", ReplyAction="http://tempuri.org/IDhlWebApi/GetReprintResponse")]
        System.Threading.Tasks.Task<DhlLabelResponse> GetReprintAsync(DhlReprintRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CloseDomesticShippingDay", ReplyAction="http://tempuri.org/IDhlWebApi/CloseDomesticShippingDayResponse")]
        CloseDomesticShippingDayResponse CloseDomesticShippingDay(CloseDomesticShippingDayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CloseDomesticShippingDay", ReplyAction="http://tempuri.org/IDhlWebApi/CloseDomesticShippingDayResponse")]
        System.Threading.Tasks.Task<CloseDomesticShippingDayResponse> CloseDomesticShippingDayAsync(CloseDomesticShippingDayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalLabel", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalLabelResponse")]
        InternationalLabelResponse GetInternationalLabel(InternationalLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalLabel", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalLabelResponse")]
        System.Threading.Tasks.Task<InternationalLabelResponse> GetInternationalLabelAsync(InternationalLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalReprint", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalReprintResponse")]
        InternationalLabelResponse GetInternationalReprint(DhlReprintRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalReprint", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalReprintResponse")]
        System.Threading.Tasks.Task<InternationalLabelResponse> GetInternationalReprintAsync(DhlReprintRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CloseInternationalShippingDay", ReplyAction="http://tempuri.org/IDhlWebApi/CloseInternationalShippingDayResponse")]
        DhlCloseInternationalShippingDayResponse CloseInternationalShippingDay(DhlCloseInternationalShippingDayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CloseInternationalShippingDay", ReplyAction="http://tempuri.org/IDhlWebApi/CloseInternationalShippingDayResponse")]
        System.Threading.Tasks.Task<DhlCloseInternationalShippingDayResponse> CloseInternationalShippingDayAsync(DhlCloseInternationalShippingDayRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CancelInternationalLabel", ReplyAction="http://tempuri.org/IDhlWebApi/CancelInternationalLabelResponse")]
        DhlCancelInternationalLabelResponse CancelInternationalLabel(DhlCancelInternationalLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CancelInternationalLabel", ReplyAction="http://tempuri.org/IDhlWebApi/CancelInternationalLabelResponse")]
        System.Threading.Tasks.Task<DhlCancelInternationalLabelResponse> CancelInternationalLabelAsync(DhlCancelInternationalLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CancelDomesticLabel", ReplyAction="http://tempuri.org/IDhlWebApi/CancelDomesticLabelResponse")]
        CancelDomesticLabelResponse CancelDomesticLabel(CancelDomesticLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CancelDomesticLabel", ReplyAction="http://tempuri.org/IDhlWebApi/CancelDomesticLabelResponse")]
        System.Threading.Tasks.Task<CancelDomesticLabelResponse> CancelDomesticLabelAsync(CancelDomesticLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetRate", ReplyAction="http://tempuri.org/IDhlWebApi/GetRateResponse")]
        DomesticRateResponse GetRate(DomesticRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetRate", ReplyAction="http://tempuri.org/IDhlWebApi/GetRateResponse")]
        System.Threading.Tasks.Task<DomesticRateResponse> GetRateAsync(DomesticRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalRate", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalRateResponse")]
        InternationalRateResponse GetInternationalRate(InternationalRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalRate", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalRateResponse")]
        System.Threading.Tasks.Task<InternationalRateResponse> GetInternationalRateAsync(InternationalRateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/ReprintDomesticBOL", ReplyAction="http://tempuri.org/IDhlWebApi/ReprintDomesticBOLResponse")]
        ReprintBOLResponse ReprintDomesticBOL(ReprintBOLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/ReprintDomesticBOL", ReplyAction="http://tempuri.org/IDhlWebApi/ReprintDomesticBOLResponse")]
        System.Threading.Tasks.Task<ReprintBOLResponse> ReprintDomesticBOLAsync(ReprintBOLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/ReprintInternationalBOL", ReplyAction="http://tempuri.org/IDhlWebApi/ReprintInternationalBOLResponse")]
        ReprintBOLResponse ReprintInternationalBOL(ReprintBOLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/ReprintInternationalBOL", ReplyAction="http://tempuri.org/IDhlWebApi/ReprintInternationalBOLResponse")]
        System.Threading.Tasks.Task<ReprintBOLResponse> ReprintInternationalBOLAsync(ReprintBOLRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetRates", ReplyAction="http://tempuri.org/IDhlWebApi/GetRatesResponse")]
        DomesticRatesResponse GetRates(DomesticRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetRates", ReplyAction="http://tempuri.org/IDhlWebApi/GetRatesResponse")]
        System.Threading.Tasks.Task<DomesticRatesResponse> GetRatesAsync(DomesticRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalRates", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalRatesResponse")]
        InternationalRatesResponse GetInternationalRates(InternationalRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetInternationalRates", ReplyAction="http://tempuri.org/IDhlWebApi/GetInternationalRatesResponse")]
        System.Threading.Tasks.Task<InternationalRatesResponse> GetInternationalRatesAsync(InternationalRatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetExpress1Label", ReplyAction="http://tempuri.org/IDhlWebApi/GetExpress1LabelResponse")]
        Express1LabelResponse GetExpress1Label(Express1LabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetExpress1Label", ReplyAction="http://tempuri.org/IDhlWebApi/GetExpress1LabelResponse")]
        System.Threading.Tasks.Task<Express1LabelResponse> GetExpress1LabelAsync(Express1LabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetExpress1Rates", ReplyAction="http://tempuri.org/IDhlWebApi/GetExpress1RatesResponse")]
        Express1RatesResponse GetExpress1Rates(Express1RatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetExpress1Rates", ReplyAction="http://tempuri.org/IDhlWebApi/GetExpress1RatesResponse")]
        System.Threading.Tasks.Task<Express1RatesResponse> GetExpress1RatesAsync(Express1RatesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetExpress1Rate", ReplyAction="http://tempuri.org/IDhlWebApi/GetExpress1RateResponse")]
        Express1RateResponse GetExpress1Rate(Express1RateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetExpress1Rate", ReplyAction="http://tempuri.org/IDhlWebApi/GetExpress1RateResponse")]
        System.Threading.Tasks.Task<Express1RateResponse> GetExpress1RateAsync(Express1RateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CancelExpress1Label", ReplyAction="http://tempuri.org/IDhlWebApi/CancelExpress1LabelResponse")]
        Express1CancelLabelResponse CancelExpress1Label(Express1CancelLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/CancelExpress1Label", ReplyAction="http://tempuri.org/IDhlWebApi/CancelExpress1LabelResponse")]
        System.Threading.Tasks.Task<Express1CancelLabelResponse> CancelExpress1LabelAsync(Express1CancelLabelRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetTrackingInfo", ReplyAction="http://tempuri.org/IDhlWebApi/GetTrackingInfoResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ThrottlingFault), Action="http://tempuri.org/IDhlWebApi/GetTrackingInfoThrottlingFaultFault", Name="ThrottlingFault", Namespace="http://schemas.ifslabelservice.com/Iss.Contracts.Common.Faults")]
        TrackingResponse GetTrackingInfo(TrackingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetTrackingInfo", ReplyAction="http://tempuri.org/IDhlWebApi/GetTrackingInfoResponse")]
        System.Threading.Tasks.Task<TrackingResponse> GetTrackingInfoAsync(TrackingRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetMeters", ReplyAction="http://tempuri.org/IDhlWebApi/GetMetersResponse")]
        GetMetersResponse GetMeters(GetMetersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetMeters", ReplyAction="http://tempuri.org/IDhlWebApi/GetMetersResponse")]
        System.Threading.Tasks.Task<GetMetersResponse> GetMetersAsync(GetMetersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/AddFundsToMeter", ReplyAction="http://tempuri.org/IDhlWebApi/AddFundsToMeterResponse")]
        AddFundsResponse AddFundsToMeter(AddFundsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/AddFundsToMeter", ReplyAction="http://tempuri.org/IDhlWebApi/AddFundsToMeterResponse")]
        System.Threading.Tasks.Task<AddFundsResponse> AddFundsToMeterAsync(AddFundsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetMeterBalance", ReplyAction="http://tempuri.org/IDhlWebApi/GetMeterBalanceResponse")]
        GetMeterBalanceResponse GetMeterBalance(GetMeterBalanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDhlWebApi/GetMeterBalance", ReplyAction="http://tempuri.org/IDhlWebApi/GetMeterBalanceResponse")]
        System.Threading.Tasks.Task<GetMeterBalanceResponse> GetMeterBalanceAsync(GetMeterBalanceRequest request);
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ImageFormat", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public enum ImageFormat : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Jpeg = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gif = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Png = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Tiff = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ZPL = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EPL = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pdf = 7,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Incoterms", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public enum Incoterms : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DDU = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DDP = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LabelSize", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
    public enum LabelSize : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label4X6 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Label4X8 = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="LabelType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public enum LabelType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelPriority = 54,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelStandard = 55,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMPacketPlus = 29,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelDirect = 60,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelDirectExpress = 58,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMBusinessPriority = 34,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMBusinessStandard = 35,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMPacketPriority = 27,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMPacketStandard = 28,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMPacketIPA = 56,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMPacketISAL = 57,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoPriorityParcelDeliveryConfirmation = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoIPAService = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoCourierService = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoEconomyParcel = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoPriorityParcelNonDeliveryConfirmation = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoPriorityParcelCourier = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FirstMileXParcel = 1006,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelDirectInboundPriority = 21,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelDirectInboundStandard = 22,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelDirectInboundPriorityFormal = 23,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelDirectInboundStandardFormal = 24,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEDEX_GROUND = 500,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEDEX_INTERNATIONAL_ECONOMY = 501,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEDEX_INTERNATIONAL_FIRST = 502,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEDEX_INTERNATIONAL_PRIORITY = 503,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpressWorldwide = 504,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpressWorldwideDocument = 505,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpressNoonDocument = 506,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExpressNoon = 507,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BestRate = 508,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UPSSaver = 509,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UPSExpress = 510,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UPSExpedited = 511,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UPSStandard = 512,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UPSExpressPlus = 513,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoPriorityMailInternational = 514,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSFirstClassPackageInternational = 515,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSPriorityMailPackageInternational = 516,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSPriorityMailFlatRateEnvelopeInternational = 517,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSPriorityMailSmallFlatRateBoxInternational = 518,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSPriorityMailMediumFlatRateBoxInternational = 519,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSPriorityMailLargeFlatRateBoxInternational = 520,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSPriorityMailExpressPackageInternational = 521,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        USPSPriorityMailExpressFlatRateEnvelopeInternational = 522,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEDEX_INTERNATIONAL_ECONOMY_LETTER = 523,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEDEX_INTERNATIONAL_FIRST_LETTER = 524,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FEDEX_INTERNATIONAL_PRIORITY_LETTER = 525,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoEPacket = 526,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XpoPacketTracked = 527,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaFullyTracked = 528,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaCountryTracked = 529,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaPMI = 530,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaPMEI = 531,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XParcel_Intl_Ecomony = 532,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XParcel_Intl_Standard = 533,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XParcel_Intl_Standard_Plus = 534,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XParcel_Intl_Premium = 535,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XParcel_Intl_Premium_Plus = 536,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XParcel_Intl_1 = 537,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        XParcel_Intl_2 = 538,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQSelect = 539,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQElite = 540,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQStandard = 541,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQEliteDPD = 542,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQPlusEpacketCanadaDDP = 543,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQSelectDirectAccessCanadaDDP = 544,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQEliteDirectAccessCanadaDDP = 545,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQSelectDDP = 546,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AsendiaEPAQEliteDDP = 547,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRLTR_Courier_Express = 548,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRLTR_Courier_Ground = 549,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRLTR_Parcel_PuroPost = 550,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRLTR_Parcel_PuroPost_Plus = 551,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DhlGMParcelDirectInboundMax = 552,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="PriorityAlertType", Namespace="http://schemas.datacontract.org/2004/07/Iss.Contracts.Common")]
    public enum PriorityAlertType : int
    {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PRIORITY_ALERT_PLUS = 0,
    }
}
