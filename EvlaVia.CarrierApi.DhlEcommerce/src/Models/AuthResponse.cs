namespace EvlaVia.CarrierApi.DhlEcommerce.Models
{
    public class AuthResponse
    {
        public string access_token { get; set; }
        public string client_id { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string type { get; set; }
        public string title { get; set; }

    }
}
