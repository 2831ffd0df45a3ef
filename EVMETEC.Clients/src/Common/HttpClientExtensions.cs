/*
 * Adds GET, POST, PUT and DELETE overloads to HttpClient that take a Token and send a one-off
 * HttpRequestMessage carrying it as a bearer Authorization header. The string overloads parse the
 * address with new Uri and forward to the Uri overloads, so a relative or malformed string throws
 * UriFormatException before any request is sent. The token goes on each request rather than on the
 * client's default headers, so clients shared through HttpClientFactory never carry one caller's
 * token into another caller's requests.
 */
using EVMETEC.Clients.Common;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace EVMETEC.Clients.Common
{
    public static class HttpClientExtensions
    {
        public static async Task<HttpResponseMessage> GetAsync(this HttpClient client, string requestUri, Token token)
        {
            return await client.GetAsync(new Uri(requestUri), token);
        }

        public static async Task<HttpResponseMessage> GetAsync(this HttpClient client, Uri requestUri, Token token)
        {
            // The request is disposed once the response arrives; the returned response is not, so
            // callers dispose it, as the using blocks elsewhere do.
            using (var msg = new HttpRequestMessage(HttpMethod.Get, requestUri))
            {
                msg.Headers.AddToken(token);
                return await client.SendAsync(msg);
            }
        }

        public static async Task<HttpResponseMessage> PostAsync(this HttpClient client, Uri requestUri, HttpContent content, Token token)
        {
            using (var msg = new HttpRequestMessage(HttpMethod.Post, requestUri))
            {
                // Disposing the request also disposes this content, so a content object serves
                // only one call.
                msg.Content = content;
                msg.Headers.AddToken(token);
                return await client.SendAsync(msg);
            }
        }

        public static async Task<HttpResponseMessage> PostAsync(this HttpClient client, string requestUri, HttpContent content, Token token)
        {
            return await client.PostAsync(new Uri(requestUri), content, token);
        }

        public static async Task<HttpResponseMessage> PutAsync(this HttpClient client, string requestUri, HttpContent content, Token token)
        {
            return await client.PutAsync(new Uri(requestUri), content, token);
        }

        public static async Task<HttpResponseMessage> PutAsync(this HttpClient client, Uri requestUri, HttpContent content, Token token)
        {
            using (var msg = new HttpRequestMessage(HttpMethod.Put, requestUri))
            {
                msg.Content = content;
                msg.Headers.AddToken(token);
                return await client.SendAsync(msg);
            }
        }

        public static async Task<HttpResponseMessage> DeleteAsync(this HttpClient client, string requestUri, Token token)
        {
            return await client.DeleteAsync(new Uri(requestUri), token);
        }

        public static async Task<HttpResponseMessage> DeleteAsync(this HttpClient client, Uri requestUri, Token token)
        {
            using (var msg = new HttpRequestMessage(HttpMethod.Delete, requestUri))
            {
                msg.Headers.AddToken(token);
                return await client.SendAsync(msg);
            }
        }

        internal static void AddToken(this HttpHeaders headers, Token token)
        {
            // A null token adds no header at all, which is how the token-less obsolete routing
            // overloads send anonymous requests.
            if (token != null)
                headers.Add("Authorization", "Bearer " + token.AccessToken);
        }
    }
}
