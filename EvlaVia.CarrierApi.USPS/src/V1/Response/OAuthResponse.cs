using EvlaVia.CarrierApi.Common.Enums;
using System;

namespace EvlaVia.CarrierApi.USPS.V1.Response
{
    public class OAuthResponse
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public string issued_at { get; set; }
        public int expires_in { get; set; }
        public string status { get; set; }
        public string scope { get; set; }
        public string issuer { get; set; }
        public string client_id { get; set; }
        public DateTime issuedDate { get; set; }
        public Mode mode { get; set; }
    }
}
