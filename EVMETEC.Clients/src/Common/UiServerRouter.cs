/*
 * Finds which UI server a user maps to by asking the SOA router, then starts a session on that
 * server by posting the user parameters. Routing must come first, because the session POST goes to
 * the address that routing returns; the StartSession overloads with an out parameter chain the two
 * steps. The blocking variants either wrap the async call in Task.Run with AwaitResult or block on
 * the task's Result.
 */
using EVMETEC.Clients.Common;
using EVMETEC.UI.Service.Model.Common.V1;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace EVMETEC.Clients.Common
{
    public static class UiServerRouter
    {
        [Obsolete("Pass a token when attempting to route")]
        public static Uri RouteToUiServer(HttpClient client, Uri soaUri) => RouteToUiServer(client, soaUri, null);

        public static Uri RouteToUiServer(HttpClient client, Uri soaUri, Token token)
        {
            // Runs on the thread pool and unwraps with AwaitResult, so callers get the original
            // exception rather than an AggregateException.
            var task = Task.Run(async () => await RouteToUiServerAsync(client, soaUri, token));
            return TaskExtensions.AwaitResult(task);
        }

        [Obsolete("Pass a token when attempting to route")]
        public static async Task<Uri> RouteToUiServerAsync(HttpClient client, Uri soaUri) => await RouteToUiServerAsync(client, soaUri, null);

        public static async Task<Uri> RouteToUiServerAsync(HttpClient client, Uri soaUri, Token token)
        {
            using (var routerResponse = await client.GetAsync($"{soaUri.ToString().TrimEnd('/')}/api/ui/router/v1/", token))
            {
                // this will return the URI of the UI server that the user credentials mapped to
                if (!routerResponse.IsSuccessStatusCode)
                    throw new SoaException(routerResponse.Content.ReadAsStringAsync().Result);
                // A failed routing reply has already thrown SoaException carrying the raw body
                // text; on success, the body's Url must be an absolute address or new Uri throws.
                var result = routerResponse.DeserializeResponseBody<RouterResult>();
                return new Uri(result.Url);
            }
        }

        public static void StartSession(HttpClient client, Uri uiServerUri, UserParameters userParams, Token token, string path = "/api/ui/sessions/")
        {
            userParams = userParams ?? new UserParameters();
            // Blocks on Result, so transport failures arrive wrapped in AggregateException, while
            // a non-success status throws UiServerException directly; a null userParams is sent as
            // a default UserParameters.
            using (var startSession = client.PostAsync($"{uiServerUri}{path}", userParams.SerializeRequestBody(), token).Result)
            {
                if (!startSession.IsSuccessStatusCode)
                    throw new UiServerException(startSession);
            }
        }

        [Obsolete]
        public static void StartSession(HttpClient client, Uri uiServerUri, UserParameters userParams, string path = "/api/ui/sessions/") => StartSession(client, uiServerUri, userParams, null, path);

        [Obsolete]
        public static void StartSession(Uri soaUri, HttpClient client, UserParameters userParams, out Uri uiServerUri)
        {
            // find the right UI server
            uiServerUri = RouteToUiServer(client, soaUri);
            StartSession(client, uiServerUri, userParams);
        }

        public static void StartSession(Uri soaUri, HttpClient client, UserParameters userParams, Token token, out Uri uiServerUri)
        {
            // find the right UI server
            uiServerUri = RouteToUiServer(client, soaUri, token);
            // Uses the same token for both the router lookup and the session POST.
            StartSession(client, uiServerUri, userParams, token);
        }

        public static async Task StartSessionAsync(HttpClient client, Uri uiServerUri, UserParameters userParams, Token token, string path = "/api/ui/sessions/")
        {
            // start the session on that server:
            userParams = userParams ?? new UserParameters();
            using (var sessionResponse = await client.PostAsync($"{uiServerUri}{path}", userParams.SerializeRequestBody(), token))
            {
                if (!sessionResponse.IsSuccessStatusCode)
                    throw new UiServerException(sessionResponse);
            }
        }
    }
}
