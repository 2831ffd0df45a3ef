/*
 * Obtains OAuth access tokens from a cloud sign-on endpoint and uses them to call a remote IDO
 * API, reading records through load requests and writing them through update requests. Post and
 * Get each fetch a bearer token through GetAccessToken, which reuses a token kept as JSON in a
 * shared configuration field until shortly before it expires and otherwise requests a new one with
 * the credentials of the primary ERP data source. Both then build the API URL and a configuration
 * header from that data source's ApiPlant value. Failures are written to the log and come back as
 * null or a response object rather than as exceptions.
 */
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.API.Models;
using EvlaVia.Syteline.Library.API.Models.Update;
using System;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Common.Helpers;

namespace EvlaVia.Syteline.Library.API.Helpers
{
    /// <summary>
    /// Holds no instance state; the cached token lives in the configuration store, so every
    /// instance and process using that store shares it.
    /// </summary>
    public class SytelineCloudHelper
    {
        // Hosts of the cloud sign-on and of the IDO API; app settings point them elsewhere (read once per process)
        private static readonly string SsoHost = System.Configuration.ConfigurationManager.AppSettings["SytelineCloudSsoHost"] ?? "https://mingle-sso.inforcloudsuite.com:443";
        private static readonly string ApiHost = System.Configuration.ConfigurationManager.AppSettings["SytelineCloudApiHost"] ?? "https://mingle-ionapi.inforcloudsuite.com";

        /// <summary>
        /// Requests a fresh token with the given credentials without caching it; returns true only
        /// when a non-empty access_token comes back.
        /// </summary>
        public bool TestApiCredentials(string applicationID, string clientString, string userName, string password, string mongooseEnvironment)
        {
            bool result = false;
            var tokenResponse = RequestAccessToken(applicationID, clientString, userName, password, mongooseEnvironment);
            if (tokenResponse != null && !string.IsNullOrEmpty(tokenResponse.access_token))
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Performs a password-grant token request, sending the user's name and password in a form
        /// body and applicationID:clientString as HTTP Basic credentials; mongooseEnvironment
        /// becomes the first path segment, e.g. "TST" gives {SsoHost}/TST/as/token.oauth2.
        /// </summary>
        public OAuthResponseModel RequestAccessToken(string applicationID, string clientString, string userName, string password, string mongooseEnvironment)
        {            
            string strTest;
            OAuthResponseModel responseFromServer = null;
            var grantType = "password";
            // TrimEnd keeps a configured host ending in '/' from producing a double slash before
            // the environment segment.
            var url = $"{SsoHost.TrimEnd('/')}/{mongooseEnvironment}/as/token.oauth2";
            var toEncode = applicationID + ":" + clientString;
            try
            {
                StringBuilder postData = new StringBuilder();
                postData.Append("grant_type=" + Uri.EscapeDataString(grantType));
                postData.Append("&username=" + Uri.EscapeDataString(userName));
                postData.Append("&password=" + Uri.EscapeDataString(password));
                var authHeader = Convert.ToBase64String(Encoding.UTF8.GetBytes(toEncode));
                byte[] data = Encoding.UTF8.GetBytes(postData.ToString());
                // ServicePointManager is process-wide, so this protocol choice also applies to
                // later HttpWebRequest connections elsewhere in the process.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.ContentLength = data.Length;
                request.Accept = "application/json";
                request.Headers.Add(HttpRequestHeader.Authorization, "Basic " + authHeader);
                using (Stream newStream = request.GetRequestStream())
                {
                    newStream.Write(data, 0, data.Length);
                    newStream.Close();
                }
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                    {
                        responseFromServer = JsonConvert.DeserializeObject<OAuthResponseModel>(reader.ReadToEnd());
                        // The local receive time is stamped on the token so GetAccessToken can
                        // later work out its expiry from expires_in.
                        responseFromServer.issuedDate = DateTime.UtcNow;
                    }
                }
            }
            catch (WebException ex)
            {
                // A failure with no HTTP response, such as a connection error, is not logged, and
                // the method still returns null.
                if (ex.Response != null)
                {
                    using (var errorResponse = (HttpWebResponse)ex.Response)
                    {
                        strTest = string.Format(
                            "The server returned '{0}' with the status code '{1} ({2:d})'.",
                            errorResponse.StatusDescription,
                            errorResponse.StatusCode,
                            errorResponse.StatusCode);

                        LogHelper.LogMessage(strTest, "", "RequestAccessToken");
                    }
                }
            }
            return responseFromServer;
        }

        /// <summary>
        /// Sends root to the update endpoint of the named IDO with refresh=true. A missing token
        /// yields IsSucceeded = false; a missing data source returns the new ServiceResponse
        /// untouched.
        /// </summary>
        internal ServiceResponse Post(string IDOString, RequestModel root)
        {
            ServiceResponse serviceResponse = new ServiceResponse();
            var request = new HttpClient();
            string accessToken = GetAccessToken();
            if (string.IsNullOrEmpty(accessToken))
            {
                LogHelper.LogMessage("No Access Token received from inforcloudsuite.com", "", "Post");
                serviceResponse.IsSucceeded = false;
                return serviceResponse;
            }

            var dsConfiguration = GetApiConfigValues();
            if (dsConfiguration == null)
            {
                return serviceResponse;
            }

            var mongooseUrlPath = dsConfiguration.ApiPlant;
            // The same ApiPlant value sets both the URL path prefix and, with the fixed suffix,
            // the X-Infor-MongooseConfig header, so changing one without the other sends the
            // request to a mismatched configuration.
            var mongooseConfigHeader = mongooseUrlPath + "_ZALTAZO";

            request.Options.Authorization = HttpClientAuthorization.Bearer;
            request.Options.AuthToken = accessToken;
            request.Options.Headers.Add("X-Infor-MongooseConfig", mongooseConfigHeader);
            UriBuilder uri = new UriBuilder(ApiHost);
            uri.Path = $"{ mongooseUrlPath }/CSI/IDORequestService/ido/update/{IDOString}";
            uri.Query = $"refresh=true";
            // This serialized copy is used only for the log; PostJson receives the root object
            // itself.
            var jsonString = JsonConvert.SerializeObject(root, Formatting.Indented);
            LogHelper.LogMessage("Request Json: " + jsonString, "", "Post");
            string nameValuePairs = "";
            serviceResponse = request.PostJson<object>(uri.ToString(), nameValuePairs, root);
            LogHelper.LogMessage($"serviceResponse: {serviceResponse.Message}", "", "Post");
            return serviceResponse;
        }

        /// <summary>
        /// Sends a load request for the named IDO and returns the reply re-serialized as indented
        /// JSON, or null when no token or data source is available.
        /// </summary>
        internal string Get(string IDOString, string query)
        {
            var request = new HttpClient();

            string accessToken = GetAccessToken();
            if (string.IsNullOrEmpty(accessToken))
            {
                LogHelper.LogMessage("No Access Token received from inforcloudsuite.com","","Get");
                return null;
            }

            var dsConfiguration = GetApiConfigValues();
            if (dsConfiguration == null)
            {
                return null;
            }
                
            var mongooseUrlPath = dsConfiguration.ApiPlant;
            var mongooseConfigHeader = mongooseUrlPath + "_ZALTAZO";

            request.Options.Authorization = HttpClientAuthorization.Bearer;
            request.Options.AuthToken = accessToken;
            request.Options.Headers.Add("X-Infor-MongooseConfig", mongooseConfigHeader);
            UriBuilder uri = new UriBuilder(ApiHost);
            uri.Path = $"{mongooseUrlPath}/CSI/IDORequestService/ido/load/{IDOString}";
            // UriBuilder adds the leading '?', so query is expected without it.
            uri.Query = query;
            LogHelper.LogMessage($"Request: {uri}", "", "Get");
            dynamic retVal = request.GetJson<object>(uri.ToString(), "");
            // Newtonsoft serializes a null reply as the text "null", so callers can receive that
            // string rather than a null reference.
            string jsonString = JsonConvert.SerializeObject(retVal, Formatting.Indented);
            LogHelper.LogMessage("Service Response: " + jsonString, "", "Get");
            return jsonString;
        }

        /// <summary>
        /// Returns the cached token while it is still valid, otherwise requests and stores a new
        /// one; the result is empty or null when no token can be obtained.
        /// </summary>
        private string GetAccessToken()
        {
            string result = string.Empty;

            var evlaViaConfigValueObject = Config.GetFieldValue(SLCFieldNames.SytelineOAuthToken.ToString());
            if (!string.IsNullOrEmpty(evlaViaConfigValueObject))
            {
                var accessTokenObject = JsonConvert.DeserializeObject<OAuthResponseModel>(evlaViaConfigValueObject);
                // A token counts as usable until ten minutes before its expiry, e.g. issued 12:00
                // with expires_in 3600 it is reused until 12:50 UTC.
                if (accessTokenObject.issuedDate.AddSeconds(Convert.ToDouble(accessTokenObject.expires_in)).AddMinutes(-10) > DateTime.UtcNow)
                {
                    return accessTokenObject.access_token;
                }
            }

            var dataSourceConfig = GetApiConfigValues();
            if (dataSourceConfig == null)
            {
                return result;
            }

            var apiPassword = dataSourceConfig.ApiPassword;
            // A stored password with the enc_ marker has the marker removed before decryption,
            // e.g. "enc_abc" is decrypted from "abc"; other values are used as stored.
            if (!string.IsNullOrWhiteSpace(apiPassword) && apiPassword.StartsWith("enc_"))
            {
                apiPassword = EncryptionHelper.Decrypt(apiPassword.Replace("enc_", ""));
            }

            // The data source's ApiHost and ApiKey fill the applicationID and clientString slots,
            // and ApiPlant serves as the environment path segment.
            var tokenResponse =
                    RequestAccessToken(
                        dataSourceConfig.ApiHost,
                        dataSourceConfig.ApiKey,
                        dataSourceConfig.ApiUsername,
                        apiPassword,
                        dataSourceConfig.ApiPlant);

            if (tokenResponse != null)
            {
                var accessTokenObject = JsonConvert.SerializeObject(tokenResponse);
                result = tokenResponse?.access_token;
                // The whole token response, including issuedDate, is stored so the expiry check
                // above can run on the next call.
                Config.SetFieldValue(SLCFieldNames.SytelineOAuthToken.ToString(), accessTokenObject);
            }

            return result;
        }

        /// <summary>
        /// A new repository is created on each call, so Post and Get can read the data source
        /// twice: once for the token and once for the URL.
        /// </summary>
        private ERPDataSource GetApiConfigValues()
        {
            return new ERPDataSourceRepository().GetPrimaryConnection2();
        }
    }
}
