/*
 * Supplies a current UPS OAuth token from the JSON stored in the application settings. When that
 * token is within ten minutes of expiry it is refreshed against the UPS endpoint, and the
 * refreshed JSON is written back so later calls reuse it. Outcomes come back as a ServiceResponse
 * instead of exceptions: Message holds either the token object or an error text. Base URLs and
 * client credentials come from appSettings, with public UPS hosts as defaults for the URLs.
 * ValidateClient is independent and calls the client-validation endpoint on the live host.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.UPS.API;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using Newtonsoft.Json;
using System;
using System.Configuration;
using System.Data.Entity;

namespace EvlaVia.SLC.Library.Helpers
{
    public static class OAuthCarrierHelper
    {
        /// <summary>
        /// Static initializers run once, when the class is first used, so these values stay fixed
        /// for the life of the process.
        /// </summary>
        private static string _BaseUrlDemo = ConfigurationManager.AppSettings["UPS_BaseUrlDemo"] ?? "https://wwwcie.ups.com";
        private static string _BaseUrlLive = ConfigurationManager.AppSettings["UPS_BaseUrlLive"] ?? "https://onlinetools.ups.com";
        private static string client_Id = ConfigurationManager.AppSettings["UPS_ClientId"];
        private static string redirect_url = ConfigurationManager.AppSettings["Redirect_URL"];

        public static ServiceResponse GetAccessToken()
        {
            var result = new ServiceResponse { IsSucceeded = true };

            try
            {
                HttpClient httpClient = new HttpClient();
                ApiMode carrierMode;
                // Any Mode value that fails to parse, or parses to something other than Live,
                // selects the demo host. For example, an empty or misspelled mode goes to the demo
                // base URL.
                var BaseURL = Enum.TryParse(Config.SystemSetup.CarrierOptions.UPS.Mode, out carrierMode) && carrierMode == ApiMode.Live ? _BaseUrlLive : _BaseUrlDemo;

                var oauthJsonString = SettingsHelper.GetFieldValue(SLCFieldNames.UPSOAuthToken.ToString());
                // With no stored token there is nothing to refresh, so the OAuth authorization has
                // to be run first.
                if (string.IsNullOrWhiteSpace(oauthJsonString))
                {
                    result.IsSucceeded = false;
                    result.Message = "UPS OAuth is required.";
                    return result;
                }
                var oauthResponse = JsonConvert.DeserializeObject<OAuthResponse>(oauthJsonString);
                var oauthIssuedDate = Utils.ConvertUnixTimeStampToDateTime(oauthResponse.issued_at);
                var oauthExpireDate = oauthIssuedDate.AddSeconds(Convert.ToDouble(oauthResponse.expires_in));

                // The token is refreshed ten minutes early. A token issued at T with expires_in
                // 14399 counts as stale from T+14399s-600s, so a token close to lapsing is not
                // handed out.
                if (oauthExpireDate.AddMinutes(-10) < DateTime.Now)
                {
                    // This holds the refresh token's issue time; its expiry is that time plus
                    // refresh_token_expires_in, computed on the next line.
                    var oauthRefreshExpireDate = Utils.ConvertUnixTimeStampToDateTime(oauthResponse.refresh_token_issued_at);

                    if (oauthRefreshExpireDate.AddSeconds(Convert.ToDouble(oauthResponse.refresh_token_expires_in)) < DateTime.Now)
                    {
                        result.IsSucceeded = false;
                        result.Message = "UPS Refresh token is expired and OAuth is required.";
                        return result;
                    }

                    httpClient.Options.MediaType = "application/x-www-form-urlencoded";
                    httpClient.Options.Authorization = HttpClientAuthorization.Basic;
                    // The refresh call authenticates with HTTP Basic, using the client id and
                    // secret read from appSettings at call time.
                    httpClient.Options.UserName = ConfigurationManager.AppSettings["UPS_ClientId"];
                    httpClient.Options.Password = ConfigurationManager.AppSettings["UPS_Secret"];

                    var accessToken = new System.Collections.Generic.Dictionary<string, string> {
                        { "grant_type", "refresh_token" },
                        { "refresh_token", oauthResponse.refresh_token }
                    };

                    var newOAuthResponse = httpClient.PostUrlEncodedParms<OAuthResponse>(BaseURL, "/security/v1/oauth/refresh", accessToken);

                    if (newOAuthResponse == null)
                    {

                        result.IsSucceeded = false;
                        result.Message = "Response object is null";
                        return result;
                    }

                    // An error payload can deserialize into a non-null response object. Every
                    // message in it is joined, one per line, into the result message.
                    if (newOAuthResponse.response != null && newOAuthResponse.response.errors.Count > 0)
                    {
                        string errors = "";
                        foreach (Error errorMessage in newOAuthResponse.response.errors)
                        {
                            errors = errors + errorMessage.message + Environment.NewLine;
                        }
                        result.IsSucceeded = false;
                        result.Message = errors;
                        return result;
                    }

                    // The new token is persisted before returning, so the next call sees a fresh
                    // issue time and skips the refresh.
                    var newJsonString = JsonConvert.SerializeObject(newOAuthResponse);
                    SettingsHelper.SetFieldValue(SLCFieldNames.UPSOAuthToken.ToString(), newJsonString);

                    oauthResponse = newOAuthResponse;

                }
                result.IsSucceeded = true;
                // On success Message carries the OAuthResponse object itself, not text, so callers
                // must cast it.
                result.Message = oauthResponse;
            }
            catch (Exception ex)
            {
                result.IsSucceeded = false;
                // Any exception, including malformed stored JSON, becomes a failed result carrying
                // the message and stack trace.
                result.Message = ex.Message + " " + ex.StackTrace;
            }

            return result;
        }

        public static ValidateClient ValidateClient(ApiMode mode)
        {
            HttpClient httpClient = new HttpClient();

            var BaseURL = _BaseUrlLive;

            // The query uses the client id and redirect URL that were read from appSettings when
            // the class loaded.
            return httpClient.GetJson<ValidateClient>(BaseURL, "/security/v1/oauth/validate-client?client_id=" + client_Id + "&redirect_uri=" + redirect_url);
        }
    }
}
