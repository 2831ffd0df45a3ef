using EvlaVia.Common.Helpers;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using Newtonsoft.Json;
using System.Threading.Tasks;

namespace EvlaVia.Helpers
{
    /// <summary>
    /// JSON over HTTP for the LTL and freight web APIs (Banyan, FreightPOP, SwanLeap), through the common HttpClient.
    /// </summary>
    public static class ApiClient
    {
        /// <summary>Posts the request as JSON (with a bearer token when one is given); the response when the call succeeds, else null.</summary>
        public static async Task<TResponse> PostJson<TRequest, TResponse>(string baseUrl, string method, TRequest request, string token = "", string carrier = "")
            where TResponse : class
        {
            if (!string.IsNullOrEmpty(carrier) && carrier.Contains("Banyan"))
                LoggingHelper.LogBanyanRequest(JsonConvert.SerializeObject(request));

            var response = await Task.Run(() => Client(token).PostJson(baseUrl, method?.Trim(), request)).ConfigureAwait(false);
            return Read<TResponse>(response);
        }

        /// <summary>FreightPOP's POST: its request and answer go to the FreightPOP logs, and its error answers are read too.</summary>
        public static async Task<TResponse> PostFreightPOPJson<TRequest, TResponse>(string baseUrl, string method, TRequest request, string token)
        {
            LoggingHelper.LogFreightPOPRequest(JsonConvert.SerializeObject(request));
            var response = await Task.Run(() => Client(token).PostJson(baseUrl, method?.Trim(), request)).ConfigureAwait(false);
            LoggingHelper.LogFreightPOPResponse((string)response.Message);
            return JsonConvert.DeserializeObject<TResponse>((string)response.Message);
        }

        /// <summary>SwanLeap's POST (its key travels in the body); the answer is read whatever the status, as it carries its own success flag.</summary>
        public static TResponse PostSwanLeapJson<TRequest, TResponse>(string baseUrl, string method, TRequest request)
        {
            LoggingHelper.CarrierApiLogMessage("SwanLeap request " + method + ": " + JsonConvert.SerializeObject(request));
            var content = (string)Client("").PostJson(baseUrl, method?.Trim(), request).Message;
            LoggingHelper.CarrierApiLogMessage("SwanLeap response " + method + ": " + content);
            return JsonConvert.DeserializeObject<TResponse>(content);
        }

        /// <summary>GETs JSON (with a bearer token when one is given); null when the call fails.</summary>
        public static TResponse GetJson<TResponse>(string baseUrl, string method, string token = "", bool logRequest = false, bool logResponse = false)
            where TResponse : class
        {
            if (logRequest)
                LoggingHelper.CarrierApiLogMessage("GET " + baseUrl + " " + method);
            var response = Client(token).GetServiceResponse(baseUrl, method?.Trim());
            if (logResponse)
                LoggingHelper.CarrierApiLogMessage((string)response.Message);
            return Read<TResponse>(response);
        }

        private static HttpClient Client(string token)
        {
            var client = new HttpClient();
            client.Options.Headers.Add("Accept", "application/json");
            if (!string.IsNullOrEmpty(token))
            {
                client.Authorization = HttpClientAuthorization.Bearer;
                client.AuthToken = token;
            }
            return client;
        }

        private static TResponse Read<TResponse>(ServiceResponse response) where TResponse : class
        {
            return response.IsSucceeded ? JsonConvert.DeserializeObject<TResponse>((string)response.Message) : null;
        }
    }
}
