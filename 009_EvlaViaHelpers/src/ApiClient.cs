using EvlaVia.Common.Helpers;
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace EvlaVia.Helpers
{
    /// <summary>
    /// JSON over HTTP for the LTL and freight web APIs (Banyan, FreightPOP, SwanLeap).
    /// </summary>
    public static class ApiClient
    {
        /// <summary>Posts the request as JSON (with a bearer token when one is given); the response when the call succeeds, else null.</summary>
        public static async Task<TResponse> PostJson<TRequest, TResponse>(string baseUrl, string method, TRequest request, string token = "", string carrier = "")
            where TResponse : class
        {
            var json = JsonConvert.SerializeObject(request);
            if (!string.IsNullOrEmpty(carrier) && carrier.Contains("Banyan"))
                LoggingHelper.LogBanyanRequest(json);

            using (var client = CreateClient(token))
            using (var response = await client.PostAsync(GetUrl(baseUrl, method), new StringContent(json, Encoding.UTF8, "application/json")).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    return null;
                return JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }

        /// <summary>FreightPOP's POST: its request and answer go to the FreightPOP logs, and its error answers are read too.</summary>
        public static async Task<TResponse> PostFreightPOPJson<TRequest, TResponse>(string baseUrl, string method, TRequest request, string token)
        {
            var json = JsonConvert.SerializeObject(request);
            LoggingHelper.LogFreightPOPRequest(json);
            using (var client = CreateClient(token))
            using (var response = await client.PostAsync(GetUrl(baseUrl, method), new StringContent(json, Encoding.UTF8, "application/json")).ConfigureAwait(false))
            {
                var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                LoggingHelper.LogFreightPOPResponse(content);
                return JsonConvert.DeserializeObject<TResponse>(content);
            }
        }

        /// <summary>SwanLeap's POST (its key travels in the body); the answer is read whatever the status, as it carries its own success flag.</summary>
        public static TResponse PostSwanLeapJson<TRequest, TResponse>(string baseUrl, string method, TRequest request)
        {
            var json = JsonConvert.SerializeObject(request);
            LoggingHelper.CarrierApiLogMessage("SwanLeap request " + method + ": " + json);
            using (var client = CreateClient(""))
            using (var response = client.PostAsync(GetUrl(baseUrl, method), new StringContent(json, Encoding.UTF8, "application/json")).Result)
            {
                var content = response.Content.ReadAsStringAsync().Result;
                LoggingHelper.CarrierApiLogMessage("SwanLeap response " + method + ": " + content);
                return JsonConvert.DeserializeObject<TResponse>(content);
            }
        }

        /// <summary>GETs JSON (with a bearer token when one is given); null when the call fails.</summary>
        public static TResponse GetJson<TResponse>(string baseUrl, string method, string token = "", bool logRequest = false, bool logResponse = false)
            where TResponse : class
        {
            var url = GetUrl(baseUrl, method);
            if (logRequest)
                LoggingHelper.CarrierApiLogMessage("GET " + url);
            using (var client = CreateClient(token))
            using (var response = client.GetAsync(url).Result)
            {
                var content = response.Content.ReadAsStringAsync().Result;
                if (logResponse)
                    LoggingHelper.CarrierApiLogMessage(content);
                return response.IsSuccessStatusCode ? JsonConvert.DeserializeObject<TResponse>(content) : null;
            }
        }

        private static HttpClient CreateClient(string token)
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (!string.IsNullOrEmpty(token))
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            return client;
        }

        private static string GetUrl(string baseUrl, string method)
        {
            return string.IsNullOrEmpty(method) ? baseUrl : baseUrl.TrimEnd('/') + "/" + method.Trim().TrimStart('/');
        }
    }
}
