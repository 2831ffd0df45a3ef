namespace EvlaVia.Common.Models.SwanLeap
{
    public class TrackingUrlRequest
    {
        public string api_key { get; set; }
        public string carrier { get; set; }
        public string pro_number { get; set; }
    }

    public class TrackingUrlResponse
    {
        public bool success { get; set; }
        public string tracking_url { get; set; }
    }
}
