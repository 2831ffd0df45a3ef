using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.FedEx.V1.Request.Rate
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RateRequest
    {
        public AccountNumber accountNumber { get; set; }
        public RateRequestControlParameters rateRequestControlParameters { get; set; }
        public RequestedShipment requestedShipment { get; set; }
    }

    public class RateRequestControlParameters
    {
        public bool returnTransitTimes { get; set; }
    }

    public class AccountNumber
    {
        public string value { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RequestedShipment
    {
        public Shipper shipper { get; set; }
        public Recipient recipient { get; set; }
        public string serviceType { get; set; }
        public string shipDateStamp { get; set; }
        public string pickupType { get; set; }
        public string packagingType { get; set; }
        public List<string> rateRequestType { get; set; }
        public int totalPackageCount { get; set; }
        public List<RequestedPackageLineItem> requestedPackageLineItems { get; set; }
    }

    public class Shipper
    {
        public Address address { get; set; }
    }

    public class Recipient
    {
        public Address address { get; set; }
    }

    public class Address
    {
        public List<string> streetLines { get; set; }
        public string city { get; set; }
        public string stateOrProvinceCode { get; set; }
        public string postalCode { get; set; }
        public string countryCode { get; set; }
        public bool residential { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class RequestedPackageLineItem
    {
        public int groupPackageCount { get; set; }
        public Weight weight { get; set; }
        public Dimensions dimensions { get; set; }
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
}
