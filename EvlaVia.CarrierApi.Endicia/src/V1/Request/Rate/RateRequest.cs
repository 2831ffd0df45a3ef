namespace EvlaVia.CarrierApi.Endicia.V1.Request.Rate
{
    public class RateRequest
    {
        public FromAddress from_address { get; set; }
        public ToAddress to_address { get; set; }
        public string service_type { get; set; }
        public string ship_date { get; set; }
        public Package package { get; set; }
        public AdvancedOptions advanced_options { get; set; }
    }

    public class FromAddress
    {
        public string name { get; set; }
        public string company_name { get; set; }
        public string address_line1 { get; set; }
        public string city { get; set; }
        public string state_province { get; set; }
        public string postal_code { get; set; }
        public string country_code { get; set; }
        public string phone { get; set; }
    }

    public class ToAddress : FromAddress
    {
        public string residential_indicator { get; set; }
    }

    public class Package
    {
        public string packaging_type { get; set; }
        public double weight { get; set; }
        public string weight_unit { get; set; }
        public double length { get; set; }
        public double width { get; set; }
        public double height { get; set; }
        public string dimension_unit { get; set; }
    }
}
