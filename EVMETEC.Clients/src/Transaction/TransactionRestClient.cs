/*
 * Exposes the transaction service as blocking calls over TransactionRestClientAsync, which each
 * constructor creates. Construction therefore already runs the async client's authentication and
 * UI server routing. Every method afterwards runs the matching async call through Task.Run and
 * waits for its value with AwaitResult. Failures surface as whatever the async methods throw.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EVMETEC.Clients.Common;
using EVMETEC.DomainObject.Common;
using EVMETEC.Transactions.Model.V2;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Transaction
{
    public class TransactionRestClient
    {
        /// <summary>
        /// Login with the supplied credentials
        /// </summary>
        /// <param name="soaUri"></param>
        /// <param name="user"></param>
        /// <param name="password"></param>
        public TransactionRestClient(string soaUri, string user, string password)
        {
            // The async client's constructor blocks while it logs in and resolves the UI server
            // address.
            _asyncClient = new TransactionRestClientAsync(soaUri, user, password);
        }
        /// <summary>
        /// Declared after the first constructor but assigned by both; it is the only state this
        /// class keeps.
        /// </summary>
        private readonly TransactionRestClientAsync _asyncClient;

        /// <summary>
        /// Use this constructor to supply an external authentication token
        /// </summary>
        /// <param name="soaUri"></param>
        /// <param name="token"></param>
        /// <param name="timeout"></param>
        public TransactionRestClient(string soaUri, Token token, TimeSpan? timeout = null)
        {
            _asyncClient = new TransactionRestClientAsync(soaUri, token, timeout);
        }

        /// <summary>
        /// Retrieve list of all registered services/transactions. Service names returned can be passed to GetServiceDefinition to retrieve a more detailed description of the service
        /// </summary>
        /// <returns></returns>
        public List<ServiceInfo> GetServices(string type = "")
        {
            // An empty type, the default, requests the unfiltered service list.
            return Task.Run(() => _asyncClient.GetServices(type)).AwaitResult();
        }

        public ServiceDefinition GetServiceDefinition(string serviceClassName)
        {
            return Task.Run(() => _asyncClient.GetServiceDefinition(serviceClassName)).AwaitResult();
        }

        public EVMETEC.Transactions.Model.V2.Transaction GetServiceDefaults(string serviceClassName, bool useCodeValues = false)
        {
            // useCodeValues is forwarded into the query string of the defaults request.
            return Task.Run(() => _asyncClient.GetServiceDefaults(serviceClassName, useCodeValues)).AwaitResult();
        }

        public TransactionSetResult ProcessTransactionSet(TransactionSet request)
        {
            return Task.Run(() => _asyncClient.ProcessTransactionSet(request)).AwaitResult();
        }

        public AsyncRequest ProcessTransactionAsync(TransactionSet request)
        {
            // Returns the AsyncRequest the server answers with, not a transaction result.
            return Task.Run(() => _asyncClient.ProcessTransactionSetAsync(request)).AwaitResult();
        }

        public AsyncRequest ProcessTransactionAsyncCallback(TransactionSet request,AsyncHttpCallback callbackInfo)
        {
            // The callback details travel in the same request body as the transaction set.
            return Task.Run(() => _asyncClient.ProcessTransactionSetAsyncCallback(request,callbackInfo)).AwaitResult();
        }

        public BatchResult ProcessCommands(BatchRequest commands)
        {
            return Task.Run(() => _asyncClient.ProcessCommands(commands)).AwaitResult();
        }

        public TransactionSet GetTransactionState(TransactionStateRequest tsReq)
        {
            return Task.Run(() => _asyncClient.GetTransactionState(tsReq)).AwaitResult();
        }
    }
}
