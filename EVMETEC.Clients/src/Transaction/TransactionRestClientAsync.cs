/*
 * Calls the transaction REST API over HTTP and sends every request to a UI server address found at
 * start-up. Each constructor builds the URI and HttpClient, then sets the token, either by logging
 * in or from the caller. It then runs Initialize, which asks UiServerRouter for the UI server
 * using that token. Later calls build URLs from that address plus the api/v2 path, send the token
 * with GET or POST, and deserialize the body on success. GET calls throw TransactionApiException
 * on a failed status; POST calls throw UiServerException, its base type.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using EVMETEC.Clients.Common;
using EVMETEC.DomainObject.Common;
using EVMETEC.Transactions.Model.V2;
using EVMETEC.UI.Service.Model.Common.V1;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Transaction
{
    public class TransactionRestClientAsync
    {
        /// <summary>
        /// Set only by Initialize; every request URL starts with it, so requests depend on
        /// Initialize having run.
        /// </summary>
        private Uri UiServerUri { get; set; }

        /// <summary>
        /// Can be assigned only once; AddAuthentication refuses a second token.
        /// </summary>
        public Token Token { get; private set; }

        private HttpClient _client;
        private Uri _soaUri;

        private const string ResourcePath = "api/v2";

        private void PreInitialize(string soaUri, TimeSpan? timeout = null)
        {
            _soaUri = new Uri(soaUri);
            // The HttpClient comes from a factory that receives the timeout, which is null when
            // none is given.
            _client = TransactionHttpClientFactory.GetHttpClient(timeout);
        }

        public TransactionRestClientAsync(string soaUri, string user, string password)
        {
            // Order matters here: the token must exist before Initialize, because the routing call
            // sends it.
            PreInitialize(soaUri);

            //Kicks off ui route discovery workflow
            Task.Run(() => Authenticate(user, password)).AwaitResult();
            Task.Run(() => Initialize(new UserParameters())).AwaitResult();
        }

        public TransactionRestClientAsync(string soaUri, Token token, TimeSpan? timeout = null)
        {
            PreInitialize(soaUri, timeout);

            //Kicks off ui route discovery workflow
            AddAuthentication(token);
            Task.Run(() => Initialize(new UserParameters())).AwaitResult();
        }

        public async Task Authenticate(string user, string pwd)
        {
            var token = await AuthenticationUtilities.AuthenticateAsync(_soaUri, user, pwd, null);
            AddAuthentication(token);
        }

        public void AddAuthentication(Token token)
        {
            // The token constructor already sets Token, so calling Authenticate or
            // AddAuthentication on such an instance throws ClientException.
            if (Token != null)
                throw new ClientException("Token already set on client");
            Token = token;
        }

        public async Task Initialize(UserParameters up)
        {
            up.ResponseWindowHandlingEnabled = false;
            // Routing uses the same HttpClient and the SOA address. The returned address replaces
            // any earlier UiServerUri, so calling Initialize again re-routes all later requests.
            UiServerUri = await UiServerRouter.RouteToUiServerAsync(_client, _soaUri, Token);
        }

        /// <summary>
        /// Retrieve list of all registered services/transactions. Service names returned can be passed to GetServiceDefinition to retrieve a more detailed description of the service
        /// </summary>
        /// <returns></returns>
        public async Task<List<ServiceInfo>> GetServices(string type)
        {
            var uri = $"{UiServerUri}/{ResourcePath}/services";

            // With a type T the URL ends in services?type=T; a null or empty type keeps the plain
            // services URL.
            if (!string.IsNullOrEmpty(type))
            { 
                uri= $"{UiServerUri}/{ResourcePath}/services?type={type}";
            }
            else
            {
                uri = $"{UiServerUri}/{ResourcePath}/services";
            }
            // Token is passed to a GetAsync extension overload. The response is disposed when the
            // block exits, after the body has been read.
            using (var response = await _client.GetAsync(uri, Token))
            {

                // A failed status throws TransactionApiException wrapping the response instead of
                // returning an empty list.
                if (!response.IsSuccessStatusCode)
                    throw new TransactionApiException(response);
                return response.DeserializeResponseBody<List<ServiceInfo>>();
            }
        }

        public async Task<ServiceDefinition> GetServiceDefinition(string serviceName)
        {
            using (var response = await _client.GetAsync($"{UiServerUri}/{ResourcePath}/definition/{serviceName}", Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new TransactionApiException(response);
				return response.DeserializeResponseBody<ServiceDefinition>();
            }
        }

        /// <summary>
        /// Retrieve the default transaction for a service.
        /// </summary>
        /// <param name="serviceName"></param>
        /// <param name="useCodeValues"></param>
        /// <returns></returns>
        public async Task<EVMETEC.Transactions.Model.V2.Transaction> GetServiceDefaults(string serviceName, bool useCodeValues)
        {
            // For example, useCodeValues false gives
            // .../defaults/{serviceName}?usecodevalues=False, because a bool formats as True or
            // False.
            using (var response = await _client.GetAsync($"{UiServerUri}/{ResourcePath}/defaults/{serviceName}?usecodevalues={useCodeValues}", Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new TransactionApiException(response);
				return response.DeserializeResponseBody<EVMETEC.Transactions.Model.V2.Transaction>();
            }
        }

        public async Task<TransactionSetResult> ProcessTransactionSet(TransactionSet request)
        {
            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourcePath}/transaction", request.SerializeRequestBody(),
                Token))
            {
                // POST failures throw UiServerException rather than the TransactionApiException
                // used by the GET calls; catching UiServerException covers both.
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
                return response.DeserializeResponseBody<TransactionSetResult>();
            }
        }

        public async Task<AsyncRequest> ProcessTransactionSetAsync(TransactionSet request)
        {
            var resource = $"{UiServerUri}/{ResourcePath}/transaction/async";
            // Posts the same body as ProcessTransactionSet, but to transaction/async, and reads
            // back an AsyncRequest instead of the result set.
            using (var response = await _client.PostAsync(resource, request.SerializeRequestBody(),
                Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
                return response.DeserializeResponseBody<AsyncRequest>();
            }
		}

        public async Task<AsyncRequest> ProcessTransactionSetAsyncCallback(TransactionSet request, AsyncHttpCallback callbackInfo)
        {
            // Wraps the transaction and the callback info in one AsyncDataHttpCallback body, so
            // both arrive in a single POST.
            var requestBody = new AsyncDataHttpCallback<TransactionSet>{Content=request,Callback = callbackInfo};

            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourcePath}/transaction/async/callback", requestBody.SerializeRequestBody(),
                Token))
            {
                if (!response.IsSuccessStatusCode)
                    throw new UiServerException(response);
                return response.DeserializeResponseBody<AsyncRequest>();
            }
        }

        public async Task<BatchResult> ProcessCommands(BatchRequest commands)
        {
            var request = commands.SerializeRequestBody();
            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourcePath}/commands", request,
                Token))
            {
                // Returns the batch result on success; any other status falls through to the
                // throw.
                if (response.IsSuccessStatusCode)
                    return response.DeserializeResponseBody<BatchResult>();
                throw new UiServerException(response);
            }
        }

        public async Task<TransactionSet> GetTransactionState(TransactionStateRequest tsReq)
        {
            var request = tsReq.SerializeRequestBody();
            // Sends the serialized state request as the body of a POST to transaction/get and
            // reads back a TransactionSet.
            using (var response = await _client.PostAsync($"{UiServerUri}/{ResourcePath}/transaction/get", request,
                Token))
            {
                if (response.IsSuccessStatusCode)
                    return response.DeserializeResponseBody<TransactionSet>();
                throw new UiServerException(response);
            }
        }
    }

    /// <summary>
    /// Derives from UiServerException, so handlers for that type also catch it; it adds only the
    /// response constructor.
    /// </summary>
    public class TransactionApiException : UiServerException
    {
        public TransactionApiException(HttpResponseMessage response) : base(response)
        {
        }
    }
}
