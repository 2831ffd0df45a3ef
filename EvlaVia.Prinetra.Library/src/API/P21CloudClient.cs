/*
 * Sends requests to the P21 Cloud REST API. The constructor reads the primary API connection once
 * and decrypts its password and key. Each public method then asks P21CloudToken for an access
 * token and builds a new HttpClient with a JSON Accept header and a Bearer authorization header.
 * It sends one request to a URL formed as baseUrl + "/" + a relative path. A non-success status
 * throws an Exception carrying the message that Error.getErrorMessage extracts from the response
 * body. A success body is deserialized with Newtonsoft into the caller's type.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Repository;
using EvlaVia.Prinetra.Library.API.Models;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Prinetra.Library.API.Transfer;

namespace EvlaVia.Prinetra.Library.API
{
    public class P21CloudClient
    {
        private readonly string user;
        private readonly string password;
        private readonly string consumerKey;
        private readonly P21ApiAuthMode authMode;
        private readonly string baseUrl;

        /// <summary>
        /// When no primary API connection is configured, the constructor returns early. All fields
        /// then stay at their defaults, so the URL and credentials passed to later calls are null.
        /// </summary>
        public P21CloudClient()
        {
            var repo = new ERPDataSourceRepository();
            var dataSource = repo.GetPrimaryApiConnection();
            if (dataSource == null)
            {
                return;
            }

            baseUrl = dataSource.ApiHost.Trim().Trim('/');
            Uri baseAddress = new Uri(baseUrl);
            this.user = dataSource.ApiUsername;
            // The auth mode comes from global configuration rather than from the data source. It
            // is passed to P21CloudToken together with the decrypted credentials.
            this.authMode = Config.ERP.P21Cloud.ApiAuthMode;
            this.password = EncryptionHelper.DecryptSetting(dataSource.ApiPassword);
            this.consumerKey = EncryptionHelper.DecryptSetting(dataSource.ApiKey);
        }

        /// <summary>
        /// Fetches the definition of a named service from the uiserver0 v2 definition endpoint.
        /// </summary>
        public async Task<T> GetDataDefinition<T>(string serviceName) where T : class
        {
            var Receipt = await P21CloudToken.GetAccessToken(this.baseUrl, this.user, this.password, this.consumerKey, this.authMode);

            var queryHeader = $"uiserver0/api/v2/definition/{serviceName}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Receipt);
                var url = new Uri(baseUrl + "/" + queryHeader);
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception(Error.getErrorMessage(response.Content.ReadAsStringAsync().Result));
                    }
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
            }
        }

        /// <summary>
        /// Queries an OData view filtered on one field equality and deserializes the whole response
        /// into T.
        /// </summary>
        public async Task<T> GetDataObject<T>(Type type,string viewName, string filterField, string filterValue) where T : class
        {
            var Receipt = await P21CloudToken.GetAccessToken(this.baseUrl, this.user, this.password, this.consumerKey, this.authMode);
            // The filter value is inserted verbatim, without quotes or escaping. For example,
            // field transfer_no and value 42 give
            // "data/erp/views/v1/{view}?$format=json&$filter=transfer_no eq 42".
            var customFilter = "&$filter=" + filterField + " eq " + filterValue;
            var queryHeader = $"data/erp/views/v1/" + viewName + $"?$format=json{customFilter}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Receipt);
                var url = new Uri(baseUrl + "/" + queryHeader);
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception(Error.getErrorMessage(response.Content.ReadAsStringAsync().Result));
                    }
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
            }
        }
      
        /// <summary>
        /// viewName is a full path relative to baseUrl. When isExtended is true,
        /// "?extendedproperties=*" is appended, so viewName must not already carry a query string.
        /// </summary>
        public async Task<T> GetExtendedObject<T>(string viewName,bool isExtended = true) where T : class
        {
            var Receipt = await P21CloudToken.GetAccessToken(this.baseUrl, this.user, this.password, this.consumerKey, this.authMode);
            var extendedFilter = isExtended ? $"?extendedproperties=*" : "";
            var queryHeader = $"{viewName}{extendedFilter}";

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Receipt);
                var url = new Uri(baseUrl + "/" + queryHeader);
                using (HttpResponseMessage response = await client.GetAsync(url))
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception(Error.getErrorMessage(response.Content.ReadAsStringAsync().Result));
                    }
                    return JsonConvert.DeserializeObject<T>(response.Content.ReadAsStringAsync().Result);
                }
            }
        }

        /// <summary>
        /// Serializes request as JSON and sends it to apiMethod, which is relative to baseUrl. It
        /// uses POST by default and PUT when isPost is false, and returns the body deserialized as
        /// TResponse.
        /// </summary>
        public async Task<TResponse> PostTransactionApi<TRequest, TResponse>(string apiMethod, TRequest request,bool isPost = true) 
        where TRequest : class where TResponse : class
        {
            var Receipt = await P21CloudToken.GetAccessToken(this.baseUrl, this.user, this.password, this.consumerKey, this.authMode);

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(
                    new MediaTypeWithQualityHeaderValue("application/json"));

                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Receipt);
                var url = new Uri(baseUrl + "/" + apiMethod);
                HttpResponseMessage response = null;
                if (isPost)
                {
                    response = await client.PostAsJsonAsync(url, request);
                }
                else
                {
                    response = await client.PutAsJsonAsync(url, request);
                }

                // Disposes whichever response the POST or PUT branch produced, on both the error
                // path and the success path.
                using (response)
                {
                    if (!response.IsSuccessStatusCode)
                    {
                        throw new Exception(Error.getErrorMessage(response.Content.ReadAsStringAsync().Result));
                    }
                    return JsonConvert.DeserializeObject<TResponse>(response.Content.ReadAsStringAsync().Result);
                }
            }
        }
    }
}
