using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.FedEx.V1.Response;
using EvlaVia.Common.Helpers.Http;
using System;
using System.Collections.Generic;
using EvlaVia.Common.Helpers.Throttling;

namespace EvlaVia.CarrierApi.FedEx.V1
{
    // Gets a FedEx API access token for a client id and secret (OAuth client credentials).
    public class FedexOauthApi : BaseFedexApi
    {
        private string method = "oauth/token";

        public FedexOauthApi(string clientId, string clientSecret, Mode mode)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            _Mode = mode;
            _BaseUrl = mode == Mode.Live ? _BaseUrlLive : _BaseUrlDemo;
        }

        /// <summary>The token reply, or null when FedEx refuses the credentials or cannot be reached.</summary>
        public OAuthResponse Authenticate()
        {
            try
            {
                var parameters = new Dictionary<string, string>
                {
                    { "grant_type", "client_credentials" },
                    { "client_id", _clientId },
                    { "client_secret", _clientSecret }
                };
                CarrierApiThrottle.WaitForSlot("FEDEX");
                var response = new HttpClient().PostUrlEncodedParms<OAuthResponse>(_BaseUrl, method, parameters);
                if (string.IsNullOrEmpty(response?.access_token))
                {
                    return null;
                }
                response.issuedDate = DateTime.UtcNow;
                return response;
            }
            catch (Exception ex)
            {
                logHelper.CarrierApiLogMessage("---------Fedex OAuth API returns error----------------");
                logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
            }
            return null;
        }
    }
}
