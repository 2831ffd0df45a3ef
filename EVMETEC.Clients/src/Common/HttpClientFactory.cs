/*
 * Hands out HttpClient instances that send an Accept header for JSON and optionally set a timeout.
 * Depending on the UseStaticClients app setting, it either caches one client per name or builds a
 * fresh one for each call. The named wrapper factories below choose fixed names and timeouts and
 * defer to GetHttpClient with options.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace EVMETEC.Clients.Common
{

    public class HttpClientFactory
    {
        /// <summary>
        /// Static field initializers run before the static constructor body, so the Standard client
        /// is created here even when caching turns out to be off.
        /// </summary>
        static readonly ConcurrentDictionary<string, HttpClient> _clients = CreateDefaultClients();
        static readonly bool UseStaticClients;

        public const string StandardHttpClientName = "Standard";

        static ConcurrentDictionary<string, HttpClient> CreateDefaultClients()
        {
            return new ConcurrentDictionary<string, HttpClient> { [StandardHttpClientName] = NewHttpClient(new HttpClientOptions(StandardHttpClientName)) };
        }

        static HttpClient NewHttpClient(HttpClientOptions options = null)
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            if (options?.Timeout != null)
            {
                client.Timeout = options.Timeout.Value;
            }

            return client;
        }

        static HttpClientFactory()
        {
            var useStaticClientsValue = System.Configuration.ConfigurationManager.AppSettings["UseStaticClients"];
            // A missing or unparseable setting gives false, so by default every call builds a new
            // client.
            UseStaticClients = bool.TryParse(useStaticClientsValue, out bool b) ? b : false;
        }

        /// <summary>
        /// Returns a copy, so changes to the returned dictionary do not alter the cache.
        /// </summary>
        public static Dictionary<string, HttpClient> Clients => _clients.ToDictionary(entry => entry.Key, entry => entry.Value);

        public static HttpClient GetHttpClient() => UseStaticClients ? _clients.GetOrAdd(StandardHttpClientName, n => NewHttpClient(new HttpClientOptions(n))) : NewHttpClient();

        public static HttpClient GetHttpClient(HttpClientOptions options)
        {
            if (string.IsNullOrWhiteSpace(options.Name))
                throw new ArgumentException("HttpClientOptions.Name is not specified");
            // GetOrAdd keys only on the name, so the first options seen for a name win; a later
            // call with the same name but a different timeout gets the cached client unchanged.
            return UseStaticClients ? _clients.GetOrAdd(options.Name, o => NewHttpClient(options)) : NewHttpClient(options);
        }
    }

    public static class FormsAndReportingHttpClientFactory
    {
        public static HttpClient GetHttpClient(TimeSpan? timeOut = null)
        {
            // A null timeout becomes ten minutes here, while the interactive and transaction
            // factories pass null through and keep HttpClient's own default.
            timeOut = timeOut ?? TimeSpan.FromMinutes(10);
            return HttpClientFactory.GetHttpClient(new HttpClientOptions("FormsAndReporting") { Timeout = timeOut });
        }
    }

    public static class BatchHttpClientFactory
    {
        public static HttpClient GetHttpClient(TimeSpan timeSpan) => EVMETEC.Clients.Common.HttpClientFactory.GetHttpClient(new HttpClientOptions("Batch") { Timeout = timeSpan });
    }

    public static class InteractiveHttpClientFactory
    {
        public static HttpClient GetHttpClient(TimeSpan? timeOut = null) => HttpClientFactory.GetHttpClient(new HttpClientOptions("InteractiveAPI") { Timeout = timeOut });

    }

    public static class TransactionHttpClientFactory
    {
        public static HttpClient GetHttpClient(TimeSpan? timeOut = null) => HttpClientFactory.GetHttpClient(new HttpClientOptions("TransactionAPI") { Timeout = timeOut });

    }
}
