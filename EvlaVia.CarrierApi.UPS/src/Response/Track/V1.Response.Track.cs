/*
 * Shapes the JSON body of the UPS tracking call so UpsTrack can deserialize it with GetJson.
 * TrackResponseRoot carries either trackResponse, which nests shipments, packages, activities and
 * delivery dates, or response, which holds an errors list. UpsTrack checks response.errors first
 * and otherwise reads only the first shipment, package, activity and delivery date.
 */
using System.Collections.Generic;
using EvlaVia.CarrierApi.UPS.V1.Response.Ship;
using EvlaVia.Common.JsonConverters;
using Newtonsoft.Json;
using System.Dynamic;

namespace EvlaVia.CarrierApi.UPS.V1.Response.Track
{
    public class Activity
    {
        public string date { get; set; }

        public string time { get; set; }

        public Status status { get; set; }
        public Location location { get; set; }
    }
    public class Address
    {
        public string addressLine1 { get; set; }
        public string addressLine2 { get; set; }
        public string addressLine3 { get; set; }
        public string city { get; set; }
        public string country { get; set; }
        public string countryCode { get; set; }
        public string postalCode { get; set; }
        public string stateProvince { get; set; }
    }
    public class DeliveryDate
    {
        /// <summary>
        /// UpsTrack reads date as eight digits, year then month then day. type (DEL, EDD, SDD or
        /// RDD) picks which date field of the result it fills.
        /// </summary>
        public string date { get; set; }
        public string type { get; set; }
    }
    public class ErrorResponse
    {
        /// <summary>
        /// errors is bound through DynamicArrayConverter&lt;string&gt; instead of default list
        /// binding. UpsTrack turns each entry into "code message. " in its result message.
        /// </summary>
        [JsonConverter(typeof(DynamicArrayConverter<string>))]
        public List<Warning> errors { get; set; }
    }
    public class Location
    {
        public Address address { get; set; }
        public string slic { get; set; }
    }
    public class Package
    {
        public Activity[] activity { get; set; }
        public DeliveryDate[] deliveryDate { get; set; }
    }
    public class Shipment
    {
        public string inquiryNumber { get; set; }
        public Package[] package { get; set; }
        public string[] userRelation { get; set; }
        public Warning[] warnings { get; set; }
    }
    public class Status
    {
        public string code { get; set; }
        public string description { get; set; }
        public string statusCode { get; set; }
        /// <summary>
        /// type holds a one-letter code that UpsTrack maps to text such as "Delivered". Other
        /// letters become an empty status.
        /// </summary>
        public string type { get; set; }
    }

    public class TrackResponse
    {
        public Shipment[] shipment { get; set; }
    }
    public class TrackResponseRoot
    {
        public TrackResponse trackResponse { get; set; }
       public  ErrorResponse response { get; set; }
    }
    public class Warning
    {
        public string code { get; set; }
        public string message { get; set; }
    }
}
