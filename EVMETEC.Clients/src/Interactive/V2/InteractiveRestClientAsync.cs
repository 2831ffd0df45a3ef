/*
 * Drives an interactive UI server session over HTTP. A client is built with a base service URI and
 * a token, which is either passed in or fetched through AuthenticationUtilities. StartSession must
 * run next: it asks UiServerRouter for the UI server address, starts a session there, and only
 * then stores UiServerUri. Every other operation throws ClientException while UiServerUri is null.
 * Otherwise it sends one request with the current Token, throws UiServerException for a
 * non-success status, and deserializes the JSON body into the result type. AddAuthentication can
 * replace Token at any time, and later calls use the new one.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using EVMETEC.Clients.Common;
using EVMETEC.UI.Service.Model.Common.V2;
using EVMETEC.UI.Service.Model.Common.V1;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Interactive.V2
{
    public class InteractiveRestClientAsync
    {
        /// <summary>
        /// Comes from InteractiveHttpClientFactory and is used for every request. The token is
        /// passed with each call rather than stored on the client.
        /// </summary>
        private readonly HttpClient _client;

        /// <summary>
        /// Every operation except the two session calls joins this path after UiServerUri with a
        /// slash.
        /// </summary>
        private const string ResourceLocation = "api/ui/interactive/v2";

        public Uri SoaUri { get; }

        /// <summary>
        /// Null until StartSession completes both routing and session start; the checks in the
        /// other methods rely on this.
        /// </summary>
        public Uri UiServerUri { get; private set; }

        /// <summary>
        /// Builds the client first so the parsed SoaUri is ready for the token request. If
        /// authentication fails, AuthenticationException propagates and no client is returned.
        /// </summary>
        public static async Task<InteractiveRestClientAsync> Create(string soaUri, string user, string password, TimeSpan? timeout = null)
        {
            var client = new InteractiveRestClientAsync(soaUri, timeout);
            var token = await AuthenticationUtilities.AuthenticateAsync(client.SoaUri, user, password);
            client.AddAuthentication(token);
            return client;
        }

        /// <summary>
        /// Nothing is awaited here. Task.FromResult wraps the client that is already built, so the
        /// returned task is already complete.
        /// </summary>
        public static async Task<InteractiveRestClientAsync> Create(string soaUri, Token token, TimeSpan? timeout = null)
        {
            var client = new InteractiveRestClientAsync(soaUri, timeout);
            client.AddAuthentication(token);
            return await Task.FromResult(client);
        }

        /// <summary>
        /// new Uri throws for a string that is not an absolute URI. Token stays null until
        /// AddAuthentication runs, and UiServerUri stays null until StartSession succeeds.
        /// </summary>
        public InteractiveRestClientAsync(string soaUri, TimeSpan? timeout = null)
        {
            SoaUri = new Uri(soaUri);
            _client = InteractiveHttpClientFactory.GetHttpClient(timeout);  //allow default timeouts to be set in 1 place
        }

        [Obsolete("Use static Create method instead")]
        public InteractiveRestClientAsync(string soaUri, string user, string password) : this(soaUri)
        {
            Token = AuthenticationUtilities.Authenticate(SoaUri, user, password);
            AddAuthentication(Token);
        }

        /// <summary>
        /// The synchronous equivalent of Create with a token; StartSession is still needed before
        /// any other call.
        /// </summary>
        public InteractiveRestClientAsync(string soaUri, Token token, TimeSpan? timeout = null) : this(soaUri, timeout)
        {
            AddAuthentication(token);
        }

        public Token Token { get; private set; }

        /// <summary>
        /// Replaces the token used by every later request, including StartSession.
        /// </summary>
        public void AddAuthentication(Token token)
        {
            Token = token;
        }

        public async Task StartSession(UserParameters userParams = null)
        {
            // The routed address is held in a local variable. If routing or StartSessionAsync
            // throws, UiServerUri keeps its earlier value, which is null for a fresh client.
            Uri uiServerUri = await UiServerRouter.RouteToUiServerAsync(_client, SoaUri, Token);
            await UiServerRouter.StartSessionAsync(_client, uiServerUri, userParams, Token, "/api/ui/interactive/sessions/");
            UiServerUri = uiServerUri;
        }

        public async Task EndSession()
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            // Sessions use the same route that StartSession passes to the router, not
            // ResourceLocation. UiServerUri is not cleared afterwards, so later calls still pass
            // the initialization check.
            const string route = "/api/ui/interactive/sessions/";
            using (var response = await _client.DeleteAsync($"{UiServerUri}{route}", Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
            }
        }

        /// <summary>
        /// Posts the window specification as JSON. The returned OpenWindowResult carries the
        /// WindowId that the other window calls take.
        /// </summary>
        public async Task<OpenWindowResult> OpenWindow(WindowType windowSpec)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            var request = windowSpec.SerializeRequestBody();
            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourceLocation}/window", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<OpenWindowResult>();
            }
        }

        /// <summary>
        /// The id goes in the query string in Guid's default hyphenated form, for example
        /// window?id=0f8fad5b-d9cb-469f-a165-70867728950e.
        /// </summary>
        public async Task<WindowState> GetWindow(Guid windowId)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            using (var response = await _client.GetAsync($"{UiServerUri}/{ResourceLocation}/window?id={windowId}", Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<WindowState>();
            }
        }

        /// <summary>
        /// Uses the same window route as GetWindow, with DELETE, and reads no body on success.
        /// </summary>
        public async Task CloseWindow(Guid windowId)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            using (var response = await _client.DeleteAsync($"{UiServerUri}/{ResourceLocation}/window?id={windowId}", Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
            }
        }

        /// <summary>
        /// Uses PUT on the tab route; the PagePath body names the window and the tab.
        /// </summary>
        public async Task<OpenTabResult> SelectTab(PagePath tabPath)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            var request = tabPath.SerializeRequestBody();
            using (var response = await _client.PutAsync($"{UiServerUri}/{ResourceLocation}/tab", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<OpenTabResult>();
            }
        }

        /// <summary>
        /// Sends every change in the batch in one PUT and returns a single Result for the whole
        /// request.
        /// </summary>
        public async Task<Result> ChangeData(ChangeRequests requests)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            var request = requests.SerializeRequestBody();
            using (var response = await _client.PutAsync($"{UiServerUri}/{ResourceLocation}/change", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }

        /// <summary>
        /// DELETE on the data route; GetData uses GET and SaveData uses PUT on the same route.
        /// </summary>
        public async Task<Result> ClearData(Guid windowId)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            using (var response = await _client.DeleteAsync($"{UiServerUri}/{ResourceLocation}/data?id={windowId}", Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }

        public async Task<WindowData> GetData(Guid windowId)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            using (var response = await _client.GetAsync($"{UiServerUri}/{ResourceLocation}/data?id={windowId}", Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<WindowData>();
            }
        }

        public async Task<Result> SaveData(Guid windowId)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            // Unlike ClearData and GetData, the id travels in the body, which Newtonsoft writes as
            // the Guid in a quoted JSON string.
            var request = windowId.SerializeRequestBody();
            using (var response = await _client.PutAsync($"{UiServerUri}/{ResourceLocation}/data", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }

        /// <summary>
        /// POST on the row route adds a row, while ChangeRow sends PUT to the same route.
        /// </summary>
        public async Task<Result> AddRow(DatawindowPath dwPath)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            var request = dwPath.SerializeRequestBody();
            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourceLocation}/row", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }

        public async Task<Result> ChangeRow(RowPath rowPath)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            var request = rowPath.SerializeRequestBody();
            using (var response = await _client.PutAsync($"{UiServerUri}/{ResourceLocation}/row", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }

        public async Task<Result> SetActiveRows(RowLimitSpecification rowLimitSpecification)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            // The leading slash matters because the route is appended directly after
            // ResourceLocation, which gives .../api/ui/interactive/v2/rows/limits.
            const string route = "/rows/limits";

            var request = rowLimitSpecification.SerializeRequestBody();
            using (var response = await _client.PutAsync($"{UiServerUri}/{ResourceLocation}{route}", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }

        public async Task<System.Collections.Generic.List<ToolPath>> GetTools(Guid windowId, string dwName=null, string fieldName=null, int row=0)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            const string route = "/tools";

            // Null names interpolate as empty strings, so GetTools(id) requests
            // tools?windowId=<id>&dwName=&fieldName=&row=0.
            using (var response = await _client.GetAsync($"{UiServerUri}/{ResourceLocation}{route}?windowId={windowId}&dwName={dwName}&fieldName={fieldName}&row={row}", Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<System.Collections.Generic.List<ToolPath>>();
            }
        }

        /// <summary>
        /// Posts to the same /tools route that GetTools reads with GET.
        /// </summary>
        public async Task<Result> RunTool(ToolPath toolPath)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            const string route = "/tools";

            var request = toolPath.SerializeRequestBody();
            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourceLocation}{route}", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }

        public async Task<Result> SelectRows(RowsSpecification rowSpec)
        {
            if (UiServerUri == null) 
                throw new ClientException("Client not initialized");

            // Sibling of the rows/limits route used by SetActiveRows, reached here with POST.
            const string route = "/rows/selected";

            var request = rowSpec.SerializeRequestBody();
            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourceLocation}{route}", request, Token).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);

                return response.DeserializeResponseBody<Result>();
            }
        }
    }
}
