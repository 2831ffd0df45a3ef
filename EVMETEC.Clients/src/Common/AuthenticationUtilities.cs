/*
 * Obtains authentication tokens and attaches them to HTTP headers. AuthenticateAsync posts the
 * user name, password and optional app key as headers to the token endpoint under the given base
 * URI, and turns a successful response into a Token. Authenticate is a blocking wrapper over it.
 * The remaining helpers hand an existing Token to a header collection through AddToken, either on
 * one request's content or on an HttpClient's default headers.
 */
using System;
using System.Net.Http;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace EVMETEC.Clients.Common
{
    public static class AuthenticationUtilities
    {
        /// <summary>
        /// Blocks the caller until the token request finishes. No app key can be passed on this
        /// path, so the appkey header is never sent from here.
        /// </summary>
        public static Token Authenticate(Uri soaUri, string user, string password)
        {
            //Task.Run added to mitigate thread deadlocks in WinForms/WPF applications 
            return Task.Run(() => AuthenticateAsync(soaUri, user, password)).AwaitResult();
        }

        public static async Task<Token> AuthenticateAsync(Uri soaUri, string user, string password, string appKey=null)
        {
            var client = HttpClientFactory.GetHttpClient();  //get the shared instance

            var uri = $"{soaUri.ToString().TrimEnd('/')}/api/security/token";
            using (var httpRequest = new HttpRequestMessage(HttpMethod.Post, uri))
            {
                // The credentials travel as headers on an empty body, so the content object must
                // exist before they can be added.
                httpRequest.Content = new StringContent("");
                httpRequest.Content.Headers.Add("username", user);
                httpRequest.Content.Headers.Add("password", password);
                if (!string.IsNullOrEmpty(appKey)) httpRequest.Content.Headers.Add("appkey", appKey);

                using (HttpResponseMessage response = await client.SendAsync(httpRequest))
                {
                    // A failed status throws AuthenticationException with the raw response body as
                    // its message.
                    if (!response.IsSuccessStatusCode)
                        throw new AuthenticationException(response.Content.ReadAsStringAsync().Result);

                    return response.DeserializeResponseBody<Token>();
                }
            }
        }

        /// <summary>
        /// Default request headers go out with every request sent through that HttpClient, not just
        /// one.
        /// </summary>
        [Obsolete("Do not attach a token to an HttpClient")]
        public static void AddAuthentication(HttpClient httpClient, Token token)
        {
            httpClient.DefaultRequestHeaders.AddToken(token);
        }

        /// <summary>
        /// Puts the token on the headers of this one request body only.
        /// </summary>
        public static void AddToken(this HttpContent httpContent, Token token)
        {
            httpContent.Headers.AddToken(token);
        }

        [Obsolete("Do not attach a token to an HttpClient")]
        public static void AddToken(this HttpClient httpClient, Token token)
        {
            httpClient.DefaultRequestHeaders.AddToken(token);
        }
    }

    public class Token
    {
        public string AccessToken { get; set; }
        public string TokenType { get; set; }
        public string UserName { get; set; }
        public long ExpiresIn { get; set; }
        public string RefreshToken { get; set; }
        public string Scope { get; set; }
        public string SessionId { get; set; }
        public string ConsumerUid { get; set; }
    }
}
