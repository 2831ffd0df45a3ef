using System;
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.V1.Response
{
    public class OAuthResponse
    {
        public string access_token { get; set; }
        public string refresh_token { get; set; }
        public string token_type { get; set; }
        public string expires_in { get; set; }
        public string refresh_token_expires_in { get; set; }
        public string scope { get; set; }

        [JsonIgnore]
        public DateTime issued_date { get; set; }
    }
}
