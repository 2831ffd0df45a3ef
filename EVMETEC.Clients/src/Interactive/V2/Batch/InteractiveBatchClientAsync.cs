/*
 * Sends batch requests to a UI server address found through UiServerRouter. Each instance holds a
 * token and an HttpClient from BatchHttpClientFactory with a timeout, which is ten minutes unless
 * one is given. Every constructor resolves UiServerUri, and a null route throws ClientException,
 * so an instance that exists has an address. The static Create methods authenticate and route
 * asynchronously, while the obsolete constructors do both by blocking. ProcessBatch posts one
 * BatchRequest as JSON and returns the deserialized BatchResult.
 */
using System;
using System.Net.Http;
using EVMETEC.UI.Service.Model.Interactive.V2;
using System.Threading.Tasks;
using EVMETEC.Clients.Common;

namespace EVMETEC.Clients.Interactive.V2.Batch
{
    public class InteractiveBatchClientAsync
    {
        private Token _token;

        private readonly System.Net.Http.HttpClient _client;

        private Uri UiServerUri { get; set; }

        /// <summary>
        /// Evaluated on each access. Both the constructors and Create fall back to it when no
        /// timeout is given.
        /// </summary>
        private static TimeSpan DefaultTimeout => TimeSpan.FromMinutes(10);

        public static async Task<InteractiveBatchClientAsync> Create(string soaUri, string user, string password, TimeSpan? timeSpan = null)
        {
            Token token = await AuthenticationUtilities.AuthenticateAsync(new Uri(soaUri), user, password);
            // Passes the caller's timeout through unchanged; the token overload applies the
            // default when it is null.
            return await Create(soaUri, token, timeSpan);
        }

        public static async Task<InteractiveBatchClientAsync> Create(string soaUri, Token token, TimeSpan? timeSpan = null)
        {
            timeSpan = timeSpan ?? DefaultTimeout;

            // The constructor already routes synchronously. InitializeAsync then routes again, and
            // UiServerUri ends up holding that second result.
            var client = new InteractiveBatchClientAsync(soaUri, token, timeSpan);
            await client.InitializeAsync(soaUri);
            return client;
        }

        [Obsolete("Use static Create method instead.")]
        public InteractiveBatchClientAsync(string soaUri, string user, string password)
        {
            _client = BatchHttpClientFactory.GetHttpClient(DefaultTimeout);
            _token = AuthenticationUtilities.Authenticate(new Uri(soaUri), user, password);
            Initialize(soaUri);
        }

        [Obsolete("Use static Create method instead.")]
        public InteractiveBatchClientAsync(string soaUri, string user, string password, TimeSpan timeSpan)
        {
            _client = BatchHttpClientFactory.GetHttpClient(timeSpan);
            _token = AuthenticationUtilities.Authenticate(new Uri(soaUri), user, password);

            Initialize(soaUri);
        }

        /// <summary>
        /// The only constructor not marked obsolete. A null timeSpan becomes DefaultTimeout before
        /// the HttpClient is requested.
        /// </summary>
        public InteractiveBatchClientAsync(string soaUri, Token token, TimeSpan? timeSpan = null)
        {
            timeSpan = timeSpan ?? DefaultTimeout;

            _client = BatchHttpClientFactory.GetHttpClient(timeSpan.Value);
            _token = token;

            Initialize(soaUri);
        }

        /// <summary>
        /// Async counterpart of Initialize. Both set UiServerUri from the router and throw
        /// ClientException when it returns null.
        /// </summary>
        private async Task InitializeAsync(string soaUri)
        {
            var soaUriV = new Uri(soaUri);
            this.UiServerUri = await UiServerRouter.RouteToUiServerAsync(_client, soaUriV, _token);
            if (UiServerUri == null)
            {
                throw new ClientException("Failed to initialize.");
            }
        }

        private void Initialize(string soaUri)
        {
            var soaUriV = new Uri(soaUri);
            this.UiServerUri = UiServerRouter.RouteToUiServer(_client, soaUriV, _token);
            if (UiServerUri == null)
            {
                throw new ClientException("Failed to initialize.");
            }
        }

        /// <summary>
        /// Process a batch
        /// </summary>
        /// <param name="batch">
        /// <see cref="BatchRequest"/>
        /// </param>
        /// <returns><see cref="BatchResult"/></returns>
        public async Task<BatchResult> ProcessBatch(BatchRequest batch)
        {
            var request = batch.SerializeRequestBody();

            // UiServerUri is a Uri, so its string form is interpolated in front of the batch
            // route. The token goes with the request through this PostAsync overload.
            using (var response = await _client.PostAsync($"{UiServerUri}/api/ui/interactivebatch/v2/", request, _token))
            {
                if (response.IsSuccessStatusCode)
                    return response.DeserializeResponseBody<BatchResult>();

                // Any non-success status throws UiServerException built from the response.
                throw new Common.UiServerException(response);
            }
        }
    }
}
