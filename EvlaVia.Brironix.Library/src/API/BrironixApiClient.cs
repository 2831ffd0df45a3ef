/*
 * Sends authenticated JSON POST requests to a Brironix REST API and turns the JSON replies into
 * typed objects. The constructor loads the connection settings once from the primary API data
 * source, and each PostApi call then builds its URL and headers from those stored fields. When no
 * primary connection exists, every field stays null.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Brironix.Library.Helpers;
using EvlaVia.Brironix.Library.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace EvlaVia.Brironix.Library.API
{
    public class BrironixApiClient
    {
        private readonly string userId;
        private readonly string password;
        private readonly string host;
        private readonly string appServer;
        private readonly string company;
        private readonly string apiKey;

        public BrironixApiClient()
        {
            ERPDataSource dataSource = new ERPDataSourceRepository().GetPrimaryApiConnection();

            if (dataSource == null)
            {
                return;
            }

            // Whitespace and surrounding slashes are trimmed from host, app server and company so
            // GetBaseUrl can join them with single slashes.
            host = dataSource.ApiHost.Trim().Trim('/');
            appServer = dataSource.AppServer.Trim().Trim('/');
            apiKey = dataSource.ApiKey;
            company = dataSource.ApiCompany.Trim().Trim('/');
            userId = dataSource.ApiUsername;
            password = dataSource.ApiPassword;

            // A password beginning with "enc_" is stored encrypted, so the prefix is removed and
            // the rest decrypted before use.
            if (password.StartsWith("enc_"))
            {
                password = Common.Helpers.EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }

        }

        /// <summary>
        /// isStandard picks the "odata" path segment, otherwise "efx"; for example host "h", app
        /// server "s" and company "C1" with isStandard false give "h/s/api/v2/efx/C1/".
        /// </summary>
        string GetBaseUrl(bool isStandard)
        {
            string standard = isStandard ? "odata" : "efx";

            return $"{host}/{appServer}/api/v2/{standard}/{company}/";
        }

        /// <summary>
        /// Each call creates its own HttpClient, sends the request as JSON, and deserializes a
        /// successful reply body into TResponse with Newtonsoft.
        /// </summary>
        public async Task<TResponse> PostApi<TRequest, TResponse>(string apiMethod, TRequest request, bool isStandard)
           where TRequest : class
           where TResponse : class
        {
            using HttpClient client = new HttpClient();

            client.DefaultRequestHeaders.Accept.Clear();

            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            // A null API key is sent as an empty header value, not left out.
            client.DefaultRequestHeaders.Add("x-api-key", apiKey ?? "");

            // Basic authentication sends "userId:password", ASCII-encoded and then Base64-encoded.
            byte[] cred = System.Text.Encoding.ASCII.GetBytes(userId + ":" + password);
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(cred));

            var uri = new Uri(GetBaseUrl(isStandard) + "/" + apiMethod);

            using HttpResponseMessage response = await client.PostAsJsonAsync(uri, request);

            // Any non-success status throws an Exception whose message is the raw response body.
            if (!response.IsSuccessStatusCode)
            {
                throw new Exception(await response.Content.ReadAsStringAsync());
            }

            return JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync());
        }
    }
}
