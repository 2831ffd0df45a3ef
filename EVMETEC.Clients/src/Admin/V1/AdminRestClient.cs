/*
 * Talks to the admin endpoints of UI servers and to the SOA's router list, with an async client
 * that does the HTTP work and a blocking wrapper that forwards each call to it. Each request
 * carries the client's Token as a bearer header, and any non-success status becomes a
 * UiServerException built from the response body. Constructing with user and password
 * authenticates against the SOA and loads the server list at once, so SoaUrl must resolve and the
 * credentials must work before the object exists. Constructing with a raw token makes no calls and
 * leaves SoaUrl null until a caller sets it.
 */
using EVMETEC.Clients.Common;
using EVMETEC.UI.Service.Model.Common.V1;
using EVMETEC.UI.Service.Model.Common.V1.State;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace EVMETEC.Clients.Admin.V1
{
    public class SessionOptions
    {
        public bool IncludeWindows { get; set; }
    }

    /// <summary>
    /// Each member runs the matching async call on the thread pool through Task.Run and then blocks
    /// on it with AwaitResult. The awaited continuations therefore never need the caller's
    /// synchronization context, and failures are rethrown as their own exception type rather than
    /// wrapped in AggregateException.
    /// </summary>
    public class AdminRestClient
    {
        private readonly AdminRestClientAsync _asyncClient;

        public Token Token => _asyncClient?.Token;

        /// <summary>
        /// Setting this changes where GetServers sends its request on the shared async client.
        /// </summary>
        public Uri SoaUrl
        {
            get => _asyncClient.SoaUrl;
            set => _asyncClient.SoaUrl = value;
        }

        public AdminRestClient(string soaUrl, string user, string password)
        {
            _asyncClient = new AdminRestClientAsync(soaUrl, user, password);
        }

        /// <summary>
        /// No request is made here and SoaUrl stays null, so GetServers throws
        /// InvalidOperationException until SoaUrl is assigned.
        /// </summary>
        public AdminRestClient(string token)
        {
            _asyncClient = new AdminRestClientAsync(token);
        }

        public UiServerInfo GetServerInfo(string uiServerUrl)
        {
            var task = Task.Run(() => _asyncClient.GetServerInfo(uiServerUrl));
            return task.AwaitResult();
        }

        public List<SessionState> GetSessions(string uiServerUrl, SessionOptions options = null)
        {
            var task = Task.Run(() => _asyncClient.GetSessions(uiServerUrl, options));
            return task.AwaitResult();
        }

        public void KillSession(string uiServerUrl, string sessionId)
        {
            Task.Run(() => _asyncClient.KillSession(uiServerUrl, sessionId)).AwaitResult();
        }

        public void KillWindow(string uiServerUrl, string sessionId, string windowId)
        {
            Task.Run(() => _asyncClient.KillWindow(uiServerUrl, sessionId, windowId)).AwaitResult();
        }

        public List<string> GetServers()
        {
            var task = Task.Run(async () => await _asyncClient.GetServers());
            return task.AwaitResult();
        }

        public SessionState GetSession(string uiServerUrl, string sessionId, SessionOptions options = null)
        {
            var task = Task.Run(async () => await _asyncClient.GetSession(uiServerUrl, sessionId, options));
            return task.AwaitResult();
        }

        public bool ResetSessionPool(string uiServerUrl)
        {
            var task = Task.Run(async () => await _asyncClient.ResetSessionPool(uiServerUrl));
            return task.AwaitResult();
        }
    }

    public class AdminRestClientAsync
    {
        private readonly HttpClient _client;

        public Token Token { get; set; }

        public Uri SoaUrl { get; set; }

        /// <summary>
        /// Server names from the SOA router list; because this is a set, duplicates in the list
        /// collapse to one entry.
        /// </summary>
        private readonly HashSet<string> _uiServers = new HashSet<string>();

        private AdminRestClientAsync()
        {
            // Depending on the UseStaticClients setting, this is either a shared cached client or
            // a new one for this instance.
            _client = HttpClientFactory.GetHttpClient();
        }

        /// <summary>
        /// Loads known UI servers from the SOA and caches them for future reference.
        /// </summary>
        private void LoadUiServers()
        {
            // Cleared first so that a reload replaces the set rather than merging with earlier
            // results.
            _uiServers.Clear();
            foreach(var u in Task.Run(async () => await GetServers()).AwaitResult().ToList())
            {
                _uiServers.Add(u);
            }
        }

        public AdminRestClientAsync(string soaUrl, string user, string password) : this()
        {
            SoaUrl = new Uri(soaUrl);
            Token = AuthenticationUtilities.Authenticate(SoaUrl, user, password);
            // Must run after SoaUrl and Token are set, because GetServers throws without SoaUrl
            // and takes its bearer header from Token; a failed lookup propagates out of the
            // constructor.
            this.LoadUiServers();
        }

        public AdminRestClientAsync(string token) : this()
        {
            Token = new Token { AccessToken = token };
        }

        public async Task<List<SessionState>> GetSessions(string uiServerUrl, SessionOptions options = null)
        {
            // uiServerUrl is joined as given, with no trailing slash trimmed, unlike SoaUrl in
            // GetServers.
            using (var response = await _client.GetAsync($"{uiServerUrl}/api/ui/sessions/allstates", Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
                return response.DeserializeResponseBody<List<SessionState>>();
            }
        }

        public async Task KillSession(string uiServerUrl, string sessionId)
        {
            using (var response = await _client.DeleteAsync($"{uiServerUrl}/api/ui/admin/session/{sessionId}", Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
            }
        }

        public async Task<UiServerInfo> GetServerInfo(string uiServerUrl)
        {
            using (var response = await _client.GetAsync($"{uiServerUrl}/api/ui/admin/info", Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
                return response.DeserializeResponseBody<UiServerInfo>();
            }
        }

        public async Task KillWindow(string uiServerUrl, string sessionId, string windowId)
        {
            using (var response = await _client.DeleteAsync($"{uiServerUrl}/api/ui/admin/window/{sessionId}/{windowId}", Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
            }
        }

        public async Task<List<string>> GetServers()
        {
            if (SoaUrl == null)
                throw new InvalidOperationException("SoaUrl not specified");
            // Trimming '/' means that a SoaUrl with a trailing slash and one without both yield a
            // single slash before 'api/ui/router/v1/list'.
            using (var response = await _client.GetAsync($"{SoaUrl.ToString().TrimEnd('/')}/api/ui/router/v1/list", Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
                return response.DeserializeResponseBody<List<string>>();
            }
        }

        public async Task<SessionState> GetSession(string uiServerUrl, string sessionId, SessionOptions options = null)
        {
            var results = await this.GetSessions(uiServerUrl, options).ConfigureAwait(false);
            // The Guid is parsed inside the predicate, so an empty list returns null without
            // touching sessionId, while a malformed id throws on the first element; a list with no
            // match also returns null.
            return results.FirstOrDefault(e => e.SessionId == new Guid(sessionId));
        }

        /// <summary>
        /// Resets the session pool on a given UI Server.
        /// </summary>
        /// <param name="uiServerUrl">The URL of the UI Server to reset</param>
        public async Task<bool> ResetSessionPool(string uiServerUrl)
        {
            var uri = $"{uiServerUrl}/api/ui/admin/reset/session/pool";
            // A POST with no body; the server's JSON boolean is returned as the result.
            using (var response = await _client.PostAsync(uri, null, Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
                return response.DeserializeResponseBody<bool>();
            }
        }
    }
}
