using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.FedEx.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ProcessShipmentRequest
    {
        public string mergeLabelDocOption { get; set; }
        public RequestedShipment requestedShipment { get; set; }
        public string labelResponseOptions { get; set; }
        public AccountNumber accountNumber { get; set; }
        public string shipAction { get; set; }
        public string processingOptionType { get; set; }
        public bool oneLabelAtATime { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RequestedShipment
    {
        public string shipDatestamp { get; set; }
        public double totalWeight { get; set; }
        public Shipper shipper { get; set; }
        public List<Recipient> recipients { get; set; }
        public string pickupType { get; set; }
        public string serviceType { get; set; }
        public string packagingType { get; set; }
        public int totalPackageCount { get; set; }
        public ShippingChargesPayment shippingChargesPayment { get; set; }
        public LabelSpecification labelSpecification { get; set; }
        public List<string> rateRequestType { get; set; }
        public List<RequestedPackageLineItem> requestedPackageLineItems { get; set; }
    }

    public class AccountNumber
    {
        public string value { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Contact
    {
        public string personName { get; set; }
        public string emailAddress { get; set; }
        public string phoneNumber { get; set; }
        public string companyName { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Address
    {
        public List<string> streetLines { get; set; }
        public string city { get; set; }
        public string stateOrProvinceCode { get; set; }
        public string postalCode { get; set; }
        public string countryCode { get; set; }
        public bool residential { get; set; }
    }

    public class Shipper
    {
        public Contact contact { get; set; }
        public Address address { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Recipient
    {
        public Contact contact { get; set; }
        public Address address { get; set; }
        public string deliveryInstructions { get; set; }
    }

    public class ShippingChargesPayment
    {
        public string paymentType { get; set; }
        public Payor payor { get; set; }
    }

    public class Payor
    {
        public ResponsibleParty responsibleParty { get; set; }
    }

    public class ResponsibleParty
    {
        public Address address { get; set; }
        public Contact contact { get; set; }
        public AccountNumber accountNumber { get; set; }
    }

    public class LabelSpecification
    {
        public string labelFormatType { get; set; }
        public string labelStockType { get; set; }
        public string imageType { get; set; }
        public string labelRotation { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RequestedPackageLineItem
    {
        public string sequenceNumber { get; set; }
        public int groupPackageCount { get; set; }
        public Weight weight { get; set; }
        public Dimensions dimensions { get; set; }
        public List<CustomerReference> customerReferences { get; set; }
    }

    public class Weight
    {
        public string units { get; set; }
        public double value { get; set; }
    }

    public class Dimensions
    {
        public int length { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public string units { get; set; }
    }

    public class CustomerReference
    {
        public string customerReferenceType { get; set; }
        public string value { get; set; }
    }

    public class CancelRequest
    {
        public AccountNumber accountNumber { get; set; }
        public bool emailShipment { get; set; }
        public string senderCountryCode { get; set; }
        public string deletionControl { get; set; }
        public string trackingNumber { get; set; }
    }
}
