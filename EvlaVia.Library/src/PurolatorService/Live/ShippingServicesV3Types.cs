// Data types of the Purolator ShippingServicesV3 web service (the live service reference) that its generated
// files name and do not hold: written in their XmlSerializer form with only the members that the PurolatorU writer and
// reader use; the other request and response types stand as names of the service contract.
using System.Xml.Serialization;

namespace EvlaVia.Library.PurolatorService.Live
{
    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CredentialInfo
    {
        [XmlElement(Order = 0)] public string UserName { get; set; }
        [XmlElement(Order = 1)] public string Password { get; set; }
        [XmlElement(Order = 2)] public string ClientID { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class Address
    {
        [XmlElement(Order = 0)] public string Name { get; set; }
        [XmlElement(Order = 1)] public string Company { get; set; }
        [XmlElement(Order = 2)] public string Add1 { get; set; }
        [XmlElement(Order = 3)] public string Add2 { get; set; }
        [XmlElement(Order = 4)] public string City { get; set; }
        [XmlElement(Order = 5)] public string StateProv { get; set; }
        [XmlElement(Order = 6)] public string PostalCode { get; set; }
        [XmlElement(Order = 7)] public string Country { get; set; }
        [XmlElement(Order = 8)] public string Phone { get; set; }
        [XmlElement(Order = 9)] public string Email { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class OrderRequestV3
    {
        [XmlElement(Order = 0)] public CredentialInfo Credentials { get; set; }
        [XmlElement(Order = 1)] public string OrderNumber { get; set; }
        [XmlElement(Order = 2)] public System.DateTime ShipDate { get; set; }
        [XmlElement(Order = 3)] public string ShipMethod { get; set; }
        [XmlArray(Order = 4)] public string[] SpecialServices { get; set; }
        [XmlElement(Order = 5)] public string BillingOption { get; set; }
        [XmlElement(Order = 6)] public string BillingAccount { get; set; }
        [XmlElement(Order = 7)] public string LabelType { get; set; }
        [XmlElement(Order = 8)] public Address ShipFromAddress { get; set; }
        [XmlElement(Order = 9)] public Address ShipToAddress { get; set; }
        [XmlElement(Order = 10)] public Address BillingAccountAddress { get; set; }
        [XmlElement(Order = 11)] public decimal DeclaredValue { get; set; }
        [XmlElement(Order = 12)] public string Currency { get; set; }
        [XmlElement(Order = 14)] public string Note { get; set; }
        [XmlElement(Order = 15)] public string PONumber { get; set; }
        [XmlElement(Order = 16)] public string Ref1 { get; set; }
        [XmlElement(Order = 17)] public string Ref2 { get; set; }
        [XmlElement(Order = 18)] public string Ref3 { get; set; }
        [XmlElement(Order = 19)] public string Ref4 { get; set; }
        [XmlElement(Order = 20)] public string Ref5 { get; set; }
        [XmlArray(Order = 22)] public RequestPackageV3[] Packages { get; set; }
        [XmlArray(Order = 23)] public RequestItemV3[] Items { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLOrderRequest
    {
        [XmlElement(Order = 0)] public CredentialInfo Credentials { get; set; }
        [XmlElement(Order = 1)] public string OrderNumber { get; set; }
        [XmlElement(Order = 2)] public System.DateTime ShipDate { get; set; }
        [XmlElement(Order = 3)] public string ShipMethod { get; set; }
        [XmlArray(Order = 4)] public string[] SpecialServices { get; set; }
        [XmlElement(Order = 5)] public string BillingOption { get; set; }
        [XmlElement(Order = 6)] public string BillingAccount { get; set; }
        [XmlElement(Order = 7)] public string LabelType { get; set; }
        [XmlElement(Order = 8)] public Address ShipFromAddress { get; set; }
        [XmlElement(Order = 9)] public Address ShipToAddress { get; set; }
        [XmlElement(Order = 10)] public Address BillingAccountAddress { get; set; }
        [XmlElement(Order = 11)] public decimal DeclaredValue { get; set; }
        [XmlElement(Order = 12)] public string Currency { get; set; }
        [XmlElement(Order = 13)] public string Ref1 { get; set; }
        [XmlElement(Order = 14)] public string Ref2 { get; set; }
        [XmlArray(Order = 15)] public RequestPackage[] Packages { get; set; }
        [XmlArray(Order = 16)] public RequestItem[] Items { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class RequestPackage
    {
        [XmlElement(Order = 0)] public string PackageID { get; set; }
        [XmlElement(Order = 1)] public string WeightUOM { get; set; }
        [XmlElement(Order = 2)] public decimal Weight { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class RequestItem
    {
        [XmlElement(Order = 0)] public string SKU { get; set; }
        [XmlElement(Order = 1)] public string CustomsDesc { get; set; }
        [XmlElement(Order = 2)] public int Quantity { get; set; }
        [XmlElement(Order = 3)] public decimal TotalValue { get; set; }
        [XmlElement(Order = 4)] public string Currency { get; set; }
        [XmlElement(Order = 5)] public string CountryOfOrigin { get; set; }
        [XmlElement(Order = 6)] public string HSCode { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLOrderRequestV3 : OrderRequestV3 { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class AddPackageContainerRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class GetPackageContainerRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ContainersRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class PackageContainerRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLPalletContainerRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ParentChildContainerRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class GetContainerRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class GetContainerLabelsRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class UpdateOrderRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LabelRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLLabelRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class PackageListRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class OrderListRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutRequestV3 { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutRequestLTL { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutRequestLTLV3 { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLShipmentRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLShipmentRequestV3 { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class AddLTLPalletRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLPalletListRequest { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class KeyValueStrings { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ResponseBase
    {
        [XmlElement(Order = 0)] public int Status { get; set; }
        [XmlArray(Order = 1)] public ResponseMessage[] Messages { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ResponseMessage
    {
        [XmlElement(Order = 0)] public int Number { get; set; }
        [XmlElement(Order = 1)] public string Message { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ResponsePackage
    {
        [XmlElement(Order = 0)] public string PackageID { get; set; }
        [XmlElement(Order = 1)] public string TrackingNumber { get; set; }
        [XmlElement(Order = 2)] public decimal ShippingCharge { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ResponseRate
    {
        [XmlElement(Order = 0)] public string ShipMethod { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class OrderResponseV3 : ResponseBase
    {
        [XmlArray(Order = 0)] public ResponsePackage[] Packages { get; set; }
        [XmlElement(Order = 1)] public decimal TotalShipping { get; set; }
        [XmlArray(Order = 2)] public ResponseRate[] Rates { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLOrderResponse : ResponseBase
    {
        [XmlArray(Order = 0)] public ResponsePackage[] Packages { get; set; }
    }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class PackageContainerResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ContainersResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ContainerResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ContainerResponseLTL : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ContainerLabelsResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLOrderResponseV3 : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class UpdateOrderResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class AddPackageResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class AddItemResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LabelResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LabelResponseV3 : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LabelResponseMultiPage : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLLabelResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLLabelResponseMultiPage : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class ZPLInitializationResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class PackageListResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class OrderListResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutResponseV3 : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutResponseLTL : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class CloseoutResponseLTLV3 : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLShipmentResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class LTLShipmentResponseV3 : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class VoidLTLShipmentListResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class DocumentResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class AddLTLPalletResponse : ResponseBase { }

    [XmlType(Namespace = "http://PurolatorServices.com/")]
    public class VoidPalletResponse : ResponseBase { }
}
