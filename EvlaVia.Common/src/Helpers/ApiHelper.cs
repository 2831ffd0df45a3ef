using Newtonsoft.Json;
using EvlaVia.Common.Models;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace EvlaVia.Common.Helpers
{
    public static class ApiHelper
    {
        public static async Task<ServiceResponse> PostObjectAsJson<TRequest>(string baseURL, string method, TRequest request) where TRequest : class
        {
            ServiceResponse response = new ServiceResponse();
            response.IsSucceeded = true;

            try
            {
                if (!string.IsNullOrEmpty(method))
                {
                    baseURL = baseURL.Trim('/') + "/" + method;
                }

                var jsonData = JsonConvert.SerializeObject(request);

                using (HttpClient client = new HttpClient())
                {
                    using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, baseURL))
                    {
                        using (StringContent stringContent = new StringContent(jsonData, Encoding.UTF8, "application/json"))
                        {
                            httpRequest.Content = stringContent;

                            using (var res = await client.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                            {
                                var content = await res.Content.ReadAsStringAsync();

                                if (res.IsSuccessStatusCode)
                                {
                                    response = JsonConvert.DeserializeObject<ServiceResponse>(content);
                                }
                                else
                                {
                                    response.IsSucceeded = false;
                                    response.Message = res.ReasonPhrase;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                response.IsSucceeded = false;
                response.Message = ex.ToString();
            }

            return response;
        }

        public static async Task<TResponse> PostJson<TRequest, TResponse>(string baseURL, string method, TRequest request, string token = "") where TRequest : class where TResponse : class
        {
            object response = null;
            var jsonData = JsonConvert.SerializeObject(request);

            if (!string.IsNullOrEmpty(method))
            {
                baseURL = baseURL.Trim('/') + "/" + method;
            }

            using (HttpClient client = new HttpClient())
            {
                using (HttpRequestMessage httpRequest = new HttpRequestMessage(HttpMethod.Post, baseURL))
                {
                    using (StringContent stringContent = new StringContent(jsonData, Encoding.UTF8, "application/json"))
                    {
                        if (!string.IsNullOrEmpty(token))
                        {
                            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                        }

                        httpRequest.Content = stringContent;

                        using (var res = await client.SendAsync(httpRequest, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                        {
                            try
                            {
                                if (res.IsSuccessStatusCode)
                                {
                                    var content = await res.Content.ReadAsStringAsync();
                                    response = JsonConvert.DeserializeObject<TResponse>(content);
                                }
                            }
                            catch (Exception ex)
                            {
                                throw ex;
                            }
                        }
                    }
                }
            }

            return (TResponse)response;
        }

        public static TResponse GetJson<TResponse>(string baseURL, string method, string token = "") where TResponse : class
        {
            object response = null;

            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(baseURL + "/");
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                if (!string.IsNullOrEmpty(token))
                {
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
                }

                using (var res = client.GetAsync(method).ConfigureAwait(false).GetAwaiter().GetResult())
                {
                    if (res.IsSuccessStatusCode)
                    {
                        response = JsonConvert.DeserializeObject<TResponse>(res.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult());
                    }
                }
            }

            return (TResponse)response;
        }
    }
}
