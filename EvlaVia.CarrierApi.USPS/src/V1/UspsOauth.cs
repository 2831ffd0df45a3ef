/*
 * Obtains a USPS OAuth access token with the client-credentials grant by posting the client id and
 * secret as JSON to the token endpoint. The result is stamped with the UTC issue time and the mode
 * it was requested for. Any failure, whether a non-success reply or an exception, yields null.
 */
using EvlaVia.CarrierApi.Common;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.USPS.V1.Request;
using Newtonsoft.Json;
using EvlaVia.CarrierApi.USPS.V1.Response;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers.Http;
using System;

namespace EvlaVia.CarrierApi.USPS.V1
{
    public class UspsOauth : BaseUspsApi
    {
        #region CONSTRUCTOR

        public UspsOauth(
            string clientId,
            string clientSecrect,
            Mode mode
        )
        {
            _clientId = clientId;
            _clientSecret = clientSecrect;
            _Mode = mode;
            if (string.IsNullOrEmpty(_BaseUrl))
            {
                _BaseUrl = mode == Mode.Live
              ? this._BaseUrlLive
              : this._BaseUrlDemo;
            }
        }

        /// <summary>
        /// Unlike the three-argument constructor, this one ignores the configured base URL. It
        /// first picks demo or live by mode, and then a non-empty baseUrl argument overrides that
        /// choice.
        /// </summary>
        public UspsOauth(
           string clientId,
           string clientSecrect,
           Mode mode,
           string baseUrl
       )
        {
            _clientId = clientId;
            _clientSecret = clientSecrect;
            _Mode = mode;
            this._BaseUrl = mode == Mode.Live
            ? this._BaseUrlLive
            : this._BaseUrlDemo;
            if (!string.IsNullOrEmpty(baseUrl))
            {
                this._BaseUrl = baseUrl;
            }
        }

        #endregion CONSTRUCTOR

        #region PRIVATE VARIABLE
        /// <summary>
        /// Relative token path appended to _BaseUrl; no bearer header is sent, since the
        /// credentials travel in the body.
        /// </summary>
        private string method = "oauth2/v3/token";

        #endregion PRIVATE VARIABLE
        public OAuthResponse Authenticate()
        {
            OAuthRequest requestModel = new OAuthRequest();
            OAuthResponse responseModel = null;
            try
            {
                var httpClient = new HttpClient();

                requestModel.grant_type = "client_credentials";
                requestModel.client_id = _clientId;
                requestModel.client_secret = _clientSecret;

                var apiResponse = httpClient.PostJson(this._BaseUrl, method, requestModel);
                // A non-success reply returns null without any log entry; only exceptions are
                // logged.
                if (apiResponse.IsSucceeded)
                {
                    responseModel = new OAuthResponse();
                    responseModel = JsonConvert.DeserializeObject<OAuthResponse>(apiResponse.Message.ToString());
                    // issuedDate and mode are set here after deserialization, not read from the
                    // reply, so each reflects this call.
                    responseModel.issuedDate = DateTime.UtcNow;
                    responseModel.mode = this._Mode;
                }
            }
            catch (Exception ex)
            {
                logHelper.CarrierApiLogMessage("---------USPS OAuth API returns error----------------");
                logHelper.CarrierApiLogMessage("General Exception= " + ex.Message);
                logHelper.CarrierApiLogMessage("General Exception-StackTrace= " + ex.ToString());
            }
            return responseModel;
        }
    }


}
