using System;

namespace EvlaVia.CarrierApi.FedEx.V1.Response
{
    public class OAuthResponse
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string scope { get; set; }
        public DateTime issuedDate { get; set; }
    }
}
