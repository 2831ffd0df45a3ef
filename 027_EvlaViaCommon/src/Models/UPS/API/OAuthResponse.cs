namespace EvlaVia.Common.Models.UPS.API
{
    public class OAuthResponse
    {
        public string status { get; set; }
        public string access_token { get; set; }
        public string issued_at { get; set; }
        public string expires_in { get; set; }
        public string refresh_token { get; set; }
        public string refresh_token_issued_at { get; set; }
        public string refresh_token_expires_in { get; set; }
        public Response response { get; set; }
    }
}
