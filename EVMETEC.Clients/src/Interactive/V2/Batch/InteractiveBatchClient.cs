/*
 * Gives a blocking front end to InteractiveBatchClientAsync. Each constructor builds the async
 * client through one of its constructors, so authentication and routing to the UI server happen
 * during construction and their exceptions surface there. ProcessBatch runs the async call on the
 * thread pool and waits for its result.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using EVMETEC.Clients.Common;
using EVMETEC.UI.Service.Model.Interactive.V2;

namespace EVMETEC.Clients.Interactive.V2.Batch
{
    public class InteractiveBatchClient : IInteractiveBatchClient
    {
        private readonly InteractiveBatchClientAsync _asyncClient;

        public InteractiveBatchClient(string soaUri, string user, string password)
        {
            _asyncClient = new InteractiveBatchClientAsync(soaUri, user, password);
        }

        public InteractiveBatchClient(string soaUri, string user, string password, TimeSpan timeSpan)
        {
            _asyncClient = new InteractiveBatchClientAsync(soaUri, user, password, timeSpan);
        }

        public InteractiveBatchClient(string soaUri, Token token)
        {
            _asyncClient = new InteractiveBatchClientAsync(soaUri, token);
        }

        /// <summary>
        /// Process a batch
        /// </summary>
        /// <param name="batch">
        /// <see cref="BatchRequest"/>
        /// </param>
        /// <returns><see cref="BatchResult"/></returns>
        public BatchResult ProcessBatch(BatchRequest batch)
        {
            // Running on the thread pool keeps the async method's continuations off the caller's
            // synchronization context while this thread waits, as in
            // AuthenticationUtilities.Authenticate.
            return Task.Run(() => _asyncClient.ProcessBatch(batch)).AwaitResult();
        }
    }
}
