using EvlaVia.Common.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace EvlaVia.Common.Helpers.Http
{
    /// <summary>
    /// Synchronous JSON / form client. Replies come back as a ServiceResponse whose Message is the body text;
    /// a failed connection throws.
    /// </summary>
    public class HttpClient
    {
        public HttpClientOptions Options { get; set; } = new HttpClientOptions();

        public HttpClientAuthorization Authorization
        {
            get { return Options.Authorization; }
            set { Options.Authorization = value; }
        }

        public string AuthToken
        {
            get { return Options.AuthToken; }
            set { Options.AuthToken = value; }
        }

        public ServiceResponse PostJson(string baseUrl, string path, object request)
        {
            return Send(HttpMethod.Post, baseUrl, path, JsonContent(request));
        }

        public ServiceResponse PostJson<TRequest>(string baseUrl, string path, TRequest request)
        {
            return PostJson(baseUrl, path, (object)request);
        }

        public ServiceResponse Delete<TRequest>(string baseUrl, string path, TRequest request)
        {
            return Send(HttpMethod.Delete, baseUrl, path, request == null ? null : JsonContent(request));
        }

        public ServiceResponse Put(string baseUrl, string path, object request)
        {
            return Send(HttpMethod.Put, baseUrl, path, JsonContent(request));
        }

        public ServiceResponse GetServiceResponse(string baseUrl, string path)
        {
            return Send(HttpMethod.Get, baseUrl, path, null);
        }

        public T GetJson<T>(string baseUrl, string path)
        {
            return Read<T>(GetServiceResponse(baseUrl, path));
        }

        public ServiceResponse PostUrlEncodedParms(string baseUrl, string path, Dictionary<string, string> parameters)
        {
            return Send(HttpMethod.Post, baseUrl, path, new FormUrlEncodedContent(parameters));
        }

        public T PostUrlEncodedParms<T>(string baseUrl, string path, Dictionary<string, string> parameters)
        {
            return Read<T>(PostUrlEncodedParms(baseUrl, path, parameters));
        }

        private HttpContent JsonContent(object request)
        {
            return new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, Options.MediaType);
        }

        // The answer's body whatever its status (a refusal's body holds the server's error object); default when there is none,
        // or when a refusal's body is not JSON.
        private static T Read<T>(ServiceResponse response)
        {
            string body = response.Message as string;
            if (string.IsNullOrWhiteSpace(body))
            {
                return default(T);
            }
            try
            {
                return JsonConvert.DeserializeObject<T>(body);
            }
            catch (JsonException) when (!response.IsSucceeded)
            {
                return default(T);
            }
        }

        private ServiceResponse Send(HttpMethod method, string baseUrl, string path, HttpContent content)
        {
            string url = string.IsNullOrEmpty(path) ? baseUrl : baseUrl.TrimEnd('/') + "/" + path.TrimStart('/');

            using (var handler = new HttpClientHandler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate })
            using (var client = new System.Net.Http.HttpClient(handler))
            using (var request = new HttpRequestMessage(method, url) { Content = content })
            {
                foreach (var header in Options.Headers)
                {
                    if (header.Key != "Authorization")
                    {
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }

                if (Options.Authorization == HttpClientAuthorization.Basic)
                {
                    string credentials = Convert.ToBase64String(Encoding.UTF8.GetBytes(Options.UserName + ":" + Options.Password));
                    request.Headers.Authorization = new AuthenticationHeaderValue("Basic", credentials);
                }
                else if (Options.Authorization != HttpClientAuthorization.None)
                {
                    // Bearer-style tokens; a scheme given in Headers["Authorization"] is used with the token.
                    string scheme;
                    Options.Headers.TryGetValue("Authorization", out scheme);
                    request.Headers.Authorization = new AuthenticationHeaderValue(string.IsNullOrEmpty(scheme) ? "Bearer" : scheme, Options.AuthToken);
                }

                using (var response = client.SendAsync(request).GetAwaiter().GetResult())
                {
                    return new ServiceResponse
                    {
                        IsSucceeded = response.IsSuccessStatusCode,
                        StatusCode = response.StatusCode,
                        Message = response.Content == null ? "" : response.Content.ReadAsStringAsync().GetAwaiter().GetResult()
                    };
                }
            }
        }
    }
}
