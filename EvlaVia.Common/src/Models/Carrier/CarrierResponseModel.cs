/*
 * Holds the outcome of a carrier call: a success flag, error fields, a shipment id and a URL.
 */
namespace EvlaVia.Common.Models.Carrier
{
    public class CarrierResponseModel
    {
        public bool success { get; set; }
        public string error { get; set; }
        public string error_message { get; set; }
        public string shipment_id { get; set; }
        public string url { get; set; }
    }
}
