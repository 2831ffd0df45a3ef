namespace EvlaVia.CarrierApi.USPS.V1.Request
{
    public class OAuthRequest
    {
        public string grant_type { get; set; }
        public string client_id { get; set; }
        public string client_secret { get; set; }
    }
}
