using System.Collections.Generic;
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Request.Ship
{
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class ShipmentRequestModel
    {
        public FromAddress from_address { get; set; }
        public FromAddress return_address { get; set; }
        public ToAddress to_address { get; set; }
        public string service_type { get; set; }
        public string ship_date { get; set; }
        public Package package { get; set; }
        public string delivery_confirmation_type { get; set; }
        public Insurance insurance { get; set; }
        public Customs customs { get; set; }
        public AdvancedOptions advanced_options { get; set; }
        public LabelOptions label_options { get; set; }
        public EmailLabel email_label { get; set; }
        public References references { get; set; }
        public OrderDetails order_details { get; set; }
        public bool? is_return_label { get; set; }
        public bool? is_test_label { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class FromAddress
    {
        public string name { get; set; }
        public string company_name { get; set; }
        public string address_line1 { get; set; }
        public string address_line2 { get; set; }
        public string address_line3 { get; set; }
        public string city { get; set; }
        public string state_province { get; set; }
        public string postal_code { get; set; }
        public string country_code { get; set; }
        public string phone { get; set; }
        public string email { get; set; }
        public string residential_indicator { get; set; }
    }

    public class ToAddress : FromAddress
    {
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Customs
    {
        public string contents_type { get; set; }
        public string contents_description { get; set; }
        public string non_delivery_option { get; set; }
        public List<CustomsItem> customs_items { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class CustomsItem
    {
        public string description { get; set; }
        public int quantity { get; set; }
        public UnitValue unit_value { get; set; }
        public double item_weight { get; set; }
        public string weight_unit { get; set; }
        public string harmonized_tariff_code { get; set; }
        public string country_of_origin { get; set; }
        public string sku { get; set; }
    }

    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class References
    {
        public string reference1 { get; set; }
        public string reference2 { get; set; }
        public string reference3 { get; set; }
        public string reference4 { get; set; }
    }
}
