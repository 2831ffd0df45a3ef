/*
 * Talks to the carrier's OAuth sign-in host for one client ID and secret. Every token outcome
 * comes back as an EndiciaTokenResult instead of an exception; only GetAuthorizeUrl throws, on bad
 * arguments. GetAuthorizeUrl starts the browser flow. ExchangeCode and RefreshToken build the form
 * for their grant and share RequestToken, which posts it, validates the reply and fills in
 * defaults. The Mode set in the constructor picks the test or live sign-in host.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.CarrierApi.Endicia.V1.Response;
using EvlaVia.Common.Models;
using EvlaVia.CarrierApi.Endicia.V1.Request.Rate;

namespace EvlaVia.CarrierApi.Endicia.V1
{
    /// <summary>
    /// The result of an Endicia OAuth call
    /// </summary>
    public class EndiciaTokenResult
    {
        /// <summary>
        /// true when the token request succeeded
        /// </summary>
        public bool IsSuccess { get; private set; }

        /// <summary>
        /// The token response when the request succeeded
        /// </summary>
        public OAuthResponse Token { get; private set; }

        /// <summary>
        /// The reason of the failure when the request failed
        /// </summary>
        public string Error { get; private set; }

        public static EndiciaTokenResult Success(OAuthResponse token)
        {
            return new EndiciaTokenResult() { IsSuccess = true, Token = token };
        }

        public static EndiciaTokenResult Failure(string error)
        {
            // Token stays null and IsSuccess false, so callers must check IsSuccess before reading
            // Token.
            return new EndiciaTokenResult() { Error = error };
        }
    }

    /// <summary>
    /// Calls the Endicia OAuth server with the client credentials (Client ID, Client Secret)
    /// </summary>
    public class EndiciaOAuth : BaseEndiciaApi
    {
        /// <summary>
        /// The minimum acceptable token lifetime, so a malformed value can never be
        /// treated as an already-expired token
        /// </summary>
        private const double MinimumLifetimeSeconds = 60;

        #region Constructor

        public EndiciaOAuth(string clientId, string clientSecret, Mode mode)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            _Mode = mode;
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Gets the OAuth host of the mode
        /// </summary>
        private string SigninUrl
        {
            // Any Mode other than Live uses the test sign-in host.
            get { return _Mode == Mode.Live ? _SigninUrlLive : _SigninUrlDemo; }
        }

        #endregion

        #region OAuth

        /// <summary>
        /// Builds the browser URL to start OAuth 2.0 authorization. After the accountholder
        /// logs in, the server redirects to the callback with an authorization code.
        /// </summary>
        public string GetAuthorizeUrl(string redirectUrl)
        {
            if (string.IsNullOrEmpty(redirectUrl))
            {
                throw new ArgumentException("Redirect URL cannot be null or empty.", "redirectUrl");
            }

            if (string.IsNullOrEmpty(_clientId))
            {
                throw new InvalidOperationException("Client ID cannot be null or empty.");
            }

            // Client ID and redirect URL are escaped, so a redirect with its own query string
            // stays a single parameter. Under OAuth and OpenID Connect, offline_access asks for a
            // refresh token, and prompt=login makes the account holder sign in again even with an
            // open session.
            return SigninUrl + "/authorize?response_type=code" +
                "&client_id=" + Uri.EscapeDataString(_clientId) +
                "&redirect_uri=" + Uri.EscapeDataString(redirectUrl) +
                "&scope=offline_access" +
                "&prompt=login";
        }

        /// <summary>
        /// Exchanges an authorization code for an access token
        /// </summary>
        public EndiciaTokenResult ExchangeCode(string code, string redirectUrl)
        {
            if (string.IsNullOrWhiteSpace(code))
            {
                return EndiciaTokenResult.Failure("Authorization code is missing.");
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                { "grant_type", "authorization_code" },
                { "client_id", _clientId },
                { "client_secret", _clientSecret },
                { "redirect_uri", redirectUrl },
                { "code", code }
            };

            // No current refresh token is passed on, so a reply without one leaves refresh_token
            // empty and ApplyToken stores none.
            return RequestToken(parameters, null);
        }

        /// <summary>
        /// Exchanges a refresh token for a new access token
        /// </summary>
        public EndiciaTokenResult RefreshToken(string refreshToken)
        {
            if (string.IsNullOrWhiteSpace(refreshToken))
            {
                // There is no token to refresh from
                return EndiciaTokenResult.Failure("No refresh token is available.");
            }

            Dictionary<string, string> parameters = new Dictionary<string, string>()
            {
                { "grant_type", "refresh_token" },
                { "client_id", _clientId },
                { "client_secret", _clientSecret },
                { "refresh_token", refreshToken }
            };

            // The current refresh token is passed on so it is kept when the reply does not include
            // a new one.
            return RequestToken(parameters, refreshToken);
        }

        /// <summary>
        /// Calls the token endpoint with the form parameters
        /// </summary>
        /// <param name="currentRefreshToken">Kept when the response does not return a refresh token</param>
        private EndiciaTokenResult RequestToken(Dictionary<string, string> parameters, string currentRefreshToken)
        {
            try
            {
                // A new HTTP client posts the form to the oauth/token path of the sign-in host.
                // The body is read as text, or as null when Message is not a string.
                ServiceResponse http = new HttpClient().PostUrlEncodedParms(SigninUrl, "oauth/token", parameters);
                string body = http.Message as string;

                // The token endpoint returns 200 on success and an error code otherwise
                if (!http.IsSucceeded)
                {
                    // Only the grant type and the reason are logged; the form values are not
                    // written.
                    string reason = DescribeError(body);
                    logHelper.LogMessage("Endicia OAuth (" + parameters["grant_type"] + ") failed: " + reason, "");
                    return EndiciaTokenResult.Failure(reason);
                }

                // An empty body, a JSON null or a reply without access_token all fail here, before
                // the lifetime check.
                OAuthResponse token = string.IsNullOrWhiteSpace(body) ? null : JsonConvert.DeserializeObject<OAuthResponse>(body);
                if (token == null || string.IsNullOrEmpty(token.access_token))
                {
                    return EndiciaTokenResult.Failure("The OAuth server did not return an access token.");
                }

                // The lifetime must be a number above 60 seconds. "3600" passes; "45", "60", "abc"
                // or a missing value fails. This rejects any token that IsExpiring would treat as
                // expired the moment it arrives.
                if (!double.TryParse(token.expires_in, NumberStyles.Float, CultureInfo.InvariantCulture, out double lifetime)
                    || double.IsNaN(lifetime)
                    || double.IsInfinity(lifetime)
                    || lifetime <= MinimumLifetimeSeconds)
                {
                    return EndiciaTokenResult.Failure("The OAuth server returned an invalid token lifetime.");
                }

                if (string.IsNullOrEmpty(token.refresh_token))
                {
                    // The refresh flow keeps the token it already has; in the code exchange this
                    // stays null.
                    token.refresh_token = currentRefreshToken;
                }

                // Endicia does not return the issued time; the renewal timestamp is used
                token.issued_date = DateTime.UtcNow;
                return EndiciaTokenResult.Success(token);
            }
            catch (Exception ex)
            {
                // Network and JSON errors are logged in full and returned as a failure with the
                // exception message.
                logHelper.LogMessage(string.Format("Endicia OAuth ({0}) error: {1}", parameters["grant_type"], ex), "");
                return EndiciaTokenResult.Failure(ex.Message);
            }
        }

        /// <summary>
        /// Reads the OAuth error code and its description from an error response body
        /// </summary>
        private static string DescribeError(string body)
        {
            if (string.IsNullOrWhiteSpace(body))
            {
                return "The OAuth server rejected the request.";
            }

            try
            {
                // Example: {"error":"invalid_grant","error_description":"token expired"} gives
                // "invalid_grant: token expired". Without a description, only the code is
                // returned. A body that is not such JSON falls back to its first 500 characters.
                OAuthErrorResponse error = JsonConvert.DeserializeObject<OAuthErrorResponse>(body);
                if (error != null && !string.IsNullOrWhiteSpace(error.error))
                {
                    return string.IsNullOrWhiteSpace(error.error_description)
                        ? error.error
                        : error.error + ": " + error.error_description;
                }
            }
            catch (JsonException)
            {
                // Fall through to the raw body text
            }

            // Cap the raw response body
            return body.Length <= 500 ? body : body.Substring(0, 500);
        }

        #endregion
    }
}
