namespace EvlaVia.Common.Models.SwanLeap
{
    public class ShipmentDataRequest
    {
        public ShipmentDataRequest(string apiKey)
        {
            api_key = apiKey;
        }

        public string api_key { get; set; }
        public string shipment_id { get; set; }
    }

    public class ShipmentDataResponse
    {
        public bool success { get; set; }
        public string url { get; set; }
        public ShipmentData shipment_data { get; set; }
    }

    public class ShipmentData
    {
        public string shipment_status { get; set; }
        public string bol_number { get; set; }
        public string pro_number { get; set; }
        public string pickup_date { get; set; }
        public string tracking_numbers { get; set; }
        public Origin origin { get; set; }
        public Destination destination { get; set; }
        public SelectedRate selected_rate { get; set; }
        public Totals totals { get; set; }
    }

    public class SelectedRate
    {
        public string carrier { get; set; }
        public string carrier_human { get; set; }
        public string service_human { get; set; }
        public string scac { get; set; }
        public string published_cost { get; set; }
        public string customer_marked_up_cost { get; set; }
        public string total_cost { get; set; }
    }

    public class Totals
    {
        public int freight_package_qty { get; set; }
        public int handling_units { get; set; }
        public double weight { get; set; }
    }
}
