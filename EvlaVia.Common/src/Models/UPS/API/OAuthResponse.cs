namespace EvlaVia.Common.Models.UPS.API
{
    /// <summary>
    /// The UPS OAuth token answer (authorization code or refresh grant); times are Unix milliseconds, lifetimes seconds
    /// </summary>
    public class OAuthResponse
    {
        public string token_type { get; set; }
        public string issued_at { get; set; }
        public string client_id { get; set; }
        public string access_token { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
        public string refresh_token_issued_at { get; set; }
        public string refresh_token_expires_in { get; set; }
        public string status { get; set; }
        public Response response { get; set; }
    }
}
