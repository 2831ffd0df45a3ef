// Data contracts of the label service reference that its operations name; members are those the callers use.
namespace EvlaVia.CarrierApi.FirstMileAPI.APIService
{
    using System.Runtime.Serialization;

    [DataContract(Name = "Credentials", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Credentials
    {
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Password { get; set; }
        [DataMember]
        public int MailerId { get; set; }
    }

    [DataContract(Name = "PackageDetails", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class PackageDetails
    {
        [DataMember]
        public PackageInfo[] Packages { get; set; }
    }

    [DataContract(Name = "InternationalLabelResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class InternationalLabelResponse
    {
    }

    [DataContract(Name = "DhlReprintRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DhlReprintRequest
    {
    }

    [DataContract(Name = "DhlLabelResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DhlLabelResponse
    {
        [DataMember]
        public string[] Errors { get; set; }
        [DataMember]
        public byte[] LabelImage { get; set; }
        [DataMember]
        public string TrackingNumber { get; set; }
    }

    [DataContract(Name = "TrackingResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class TrackingResponse
    {
    }

    [DataContract(Name = "TrackingRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class TrackingRequest
    {
    }

    [DataContract(Name = "OrderNumberBarCode", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class OrderNumberBarCode
    {
    }

    [DataContract(Name = "InternationalRateResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class InternationalRateResponse
    {
    }

    [DataContract(Name = "InternationalRateRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class InternationalRateRequest
    {
    }

    [DataContract(Name = "GetMetersResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class GetMetersResponse
    {
    }

    [DataContract(Name = "GetMetersRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class GetMetersRequest
    {
    }

    [DataContract(Name = "Express1RatesResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Express1RatesResponse
    {
    }

    [DataContract(Name = "Express1RatesRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Express1RatesRequest
    {
    }

    [DataContract(Name = "Express1RateResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Express1RateResponse
    {
    }

    [DataContract(Name = "Express1RateRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Express1RateRequest
    {
    }

    [DataContract(Name = "Express1LabelResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Express1LabelResponse
    {
    }

    [DataContract(Name = "Express1CancelLabelResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Express1CancelLabelResponse
    {
    }

    [DataContract(Name = "Express1CancelLabelRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Express1CancelLabelRequest
    {
    }

    [DataContract(Name = "DomesticRateResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DomesticRateResponse
    {
    }

    [DataContract(Name = "DomesticRateRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DomesticRateRequest
    {
    }

    [DataContract(Name = "DhlCloseInternationalShippingDayResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DhlCloseInternationalShippingDayResponse
    {
    }

    [DataContract(Name = "DhlCloseInternationalShippingDayRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DhlCloseInternationalShippingDayRequest
    {
    }

    [DataContract(Name = "DhlCancelInternationalLabelResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DhlCancelInternationalLabelResponse
    {
    }

    [DataContract(Name = "DhlCancelInternationalLabelRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DhlCancelInternationalLabelRequest
    {
    }

    [DataContract(Name = "CustomsItem", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class CustomsItem
    {
    }

    [DataContract(Name = "CloseDomesticShippingDayResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class CloseDomesticShippingDayResponse
    {
    }

    [DataContract(Name = "CloseDomesticShippingDayRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class CloseDomesticShippingDayRequest
    {
    }

    [DataContract(Name = "CancelDomesticLabelResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class CancelDomesticLabelResponse
    {
    }

    [DataContract(Name = "CancelDomesticLabelRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class CancelDomesticLabelRequest
    {
    }

    [DataContract(Name = "BilledWeight", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class BilledWeight
    {
    }

    [DataContract(Name = "AddFundsResponse", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class AddFundsResponse
    {
    }

    [DataContract(Name = "AddFundsRequest", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class AddFundsRequest
    {
    }

    [DataContract(Name = "SpecialServices", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class SpecialServices
    {
    }

    [DataContract(Name = "ServiceLevel", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class ServiceLevel
    {
    }

    [DataContract(Name = "ReturnsInfo", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class ReturnsInfo
    {
    }

    [DataContract(Name = "ResponseOptions", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class ResponseOptions
    {
    }

    [DataContract(Name = "PackageDimensions", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class PackageDimensions
    {
        [DataMember]
        public decimal LengthInches { get; set; }
        [DataMember]
        public decimal WidthInches { get; set; }
        [DataMember]
        public decimal HeightInches { get; set; }
    }

    [DataContract(Name = "MeterInfo", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class MeterInfo
    {
    }

    [DataContract(Name = "ImageOptions", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class ImageOptions
    {
    }

    [DataContract(Name = "DocImage", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DocImage
    {
    }

    [DataContract(Name = "Dimensions", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class Dimensions
    {
    }

    [DataContract(Name = "CustomsInfo", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class CustomsInfo
    {
    }

    [DataContract(Name = "ThrottlingFault", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class ThrottlingFault
    {
    }

    [DataContract(Name = "PackageInfo", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class PackageInfo
    {
        [DataMember]
        public SpecialServicesData SpecialServices { get; set; }
    }

    [DataContract(Name = "SpecialServicesData", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class SpecialServicesData
    {
        [DataMember]
        public DangerousGoodsInfo DangerousGoodsData { get; set; }
        [DataMember]
        public SpecialServicesType[] SpecialServicesTypes { get; set; }
    }

    [DataContract(Name = "DangerousGoodsInfo", Namespace = "http://schemas.datacontract.org/2004/07/Iss.Contracts.Dhl")]
    public class DangerousGoodsInfo
    {
        [DataMember]
        public DangerousGoodsCodes DangerousGoodsTypeCode { get; set; }
        [DataMember]
        public string EmergencyContactNumber { get; set; }
    }

}
