using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;

namespace EvlaVia.Prinetra.Library.API.Models
{
    /// <summary>
    /// Handles the retrieval of an access token needed to authenticate
    /// subsequent API calls to Prophet 21's cloud datasource soruce
    /// </summary>
    public static class P21CloudToken
    {
        private const long maxCacheSeconds = (60L * 60L * 12L); /// Limit the token lifetime to 12 hours

        /// <summary>
        /// A static access token to store the token 
        /// and the token expiration date for application use.
        /// </summary>
        internal static AccessToken AccessToken { get; set; }

        /// <summary>
        /// Async (TAP)version of TokenCall.
        /// Prophet 21 Token Web API Implementation.
        /// </summary>
        public static async Task<HttpResponseMessage> TokenCallAsync(string baseUrl, string user, string password)
        {
            var uri = new Uri(baseUrl);
            using (var http = new HttpClient())
            {
                http.DefaultRequestHeaders.Accept.Clear();
                http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                http.DefaultRequestHeaders.Add("username", user);
                http.DefaultRequestHeaders.Add("password", password);

                var url = $"{uri.ToString().TrimEnd('/')}/api/security/token/";
                return await http.PostAsync(url, new StringContent(""));
            }
        }

        public static async Task<HttpResponseMessage> ConsumerKeyTokenCallAsync(string baseUrl, string consumerKey)
        {
            string normalizedBaseUrl = new Uri(baseUrl).ToString().TrimEnd('/');
            using (var http = new HttpClient())
            {
                http.DefaultRequestHeaders.Accept.Clear();
                http.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                ConsumerKeyTokenRequest request = new ConsumerKeyTokenRequest
                {
                    ConsumerKey = consumerKey,
                    UserName = "",
                    GrantType = "client_credentials",
                    ExpiresSeconds = Int32.MaxValue
                };
                string jsonContent = JsonConvert.SerializeObject(request);

                string url = $"{normalizedBaseUrl}/api/security/token/v2";
                return await http.PostAsync(url, new StringContent(jsonContent, Encoding.UTF8, "application/json"));
            }
        }

        public static async Task<HttpResponseMessage> TokenCallAsync(
            string baseUrl,
            string user,
            string password,
            string consumerKey,
            P21ApiAuthMode authMode)
        {
            if (authMode == P21ApiAuthMode.ConsumerKey)
            {
                return await ConsumerKeyTokenCallAsync(baseUrl, consumerKey);
            }

            return await TokenCallAsync(baseUrl, user, password);
        }

        /// <summary>
        /// If there is no access token or its expiration date is nearing, get a new access token
        /// </summary>
        /// <returns>System.String: Access token</returns>
        internal static async Task<string> GetAccessToken(string baseUrl, string user, string password)
        {
            return await GetAccessToken(baseUrl, user, password, "", P21ApiAuthMode.ApiUserLogin);
        }

        internal static async Task<string> GetAccessToken(
            string baseUrl,
            string user,
            string password,
            string consumerKey,
            P21ApiAuthMode authMode)
        {
            /// We have a non-null access token that has been set
            /// check to see if it has expired
            /// we should regenerate a new token prior to expiring by 10 minutes
            string cacheKey = authMode == P21ApiAuthMode.ConsumerKey
                ? $"{authMode}|{baseUrl}"
                : $"{authMode}|{baseUrl}|{user}";

            if (AccessToken != null && AccessToken.CacheKey == cacheKey)
            {
                if (DateTime.Now.AddMinutes(10) < AccessToken.ExpirationDate)
                {
                    /// The access token has not expired
                    return AccessToken.TokenString;
                }
            }

            /// No access token exists OR the access token has expired OR the access token is nearing expiration
            /// Generate a new access token - by calling the Prophet 21 token web api
            var response = await TokenCallAsync(baseUrl, user, password, consumerKey, authMode);
            if (!response.IsSuccessStatusCode)
            {
                /// the api call with the specified user/password failed to authenticate - this is a fatal error - cannot proceed
                throw new Exception(Error.getErrorMessage(response.Content.ReadAsStringAsync().Result));
            }
            else
            {
                /// The token object is deserialized from json to a DataToken object
                DataToken DataToken = JsonConvert.DeserializeObject<DataToken>(response.Content.ReadAsStringAsync().Result);

                /// The calling program may or may not have made multiple subsequent EVMETEC api calls
                /// We don't want the client to have to interact with the token/expiration
                /// so we cache the EVMETEC token and it's expiration, limited to maxCacheSeconds
                /// we will attempt to get a new token NOW() - 10 minutes
                //Note: From Prophet 21: Sub-accounts are limited to 24 hours for access tokens, despite the value stored in the ExpiresIn token response value

                AccessToken = new AccessToken
                {
                    CacheKey = cacheKey,
                    TokenString = DataToken.AccessToken,
                    ExpirationDate = DateTime.Now.AddSeconds(GetCacheSeconds(DataToken.ExpiresIn))
                };
                return DataToken.AccessToken;
            }
        }

        public static void ClearAccessToken()
        {
            /// This will eliminate the cached AccessToken
            AccessToken = null;
        }

        private static long GetCacheSeconds(long expiresIn)
        {
            if (expiresIn <= 0)
            {
                return 0;
            }

            return expiresIn > maxCacheSeconds ? maxCacheSeconds : expiresIn;
        }
    }

    internal class AccessToken
    {
        internal string CacheKey { get; set; }
        internal string TokenString { get; set; }
        internal DateTime ExpirationDate { get; set; }

    }

    public class ConsumerKeyTokenRequest
    {
        [JsonProperty("AccessToken")]
        public string AccessToken { get; set; }

        [JsonProperty("AppKey")]
        public string AppKey { get; set; }

        [JsonProperty("ClientSecret")]
        public string ClientSecret { get; set; }

        [JsonProperty("ConsumerKey")]
        public string ConsumerKey { get; set; }

        [JsonProperty("ExpiresSeconds")]
        public long ExpiresSeconds { get; set; }

        [JsonProperty("GrantType")]
        public string GrantType { get; set; }

        [JsonProperty("Password")]
        public string Password { get; set; }

        [JsonProperty("Scope")]
        public string Scope { get; set; }

        [JsonProperty("UserName")]
        public string UserName { get; set; }
    }

}
