using System;
using System.Collections.Generic;
using System.Threading;

namespace EvlaVia.Common.Helpers.Throttling
{
    /// <summary>
    /// Keeps the requests sent to a carrier's web API under the per-minute limit set for it in the carrier options.
    /// </summary>
    public static class CarrierApiThrottle
    {
        private class Limit
        {
            public bool IsEnabled;
            public int MaxRequestsPerMinute;
            public readonly Queue<DateTime> Sent = new Queue<DateTime>();
        }

        private static readonly Dictionary<string, Limit> limits = new Dictionary<string, Limit>(StringComparer.OrdinalIgnoreCase);

        public static Action<string> Logger { get; set; }

        public static void Configure(string carrier, bool isEnabled, int maxRequestsPerMinute)
        {
            lock (limits)
            {
                Limit limit;
                if (!limits.TryGetValue(carrier, out limit))
                    limits[carrier] = limit = new Limit();
                limit.IsEnabled = isEnabled && maxRequestsPerMinute > 0;
                limit.MaxRequestsPerMinute = maxRequestsPerMinute;
            }
            Logger?.Invoke(string.Format("Rate limit for {0}: {1}", carrier, isEnabled ? maxRequestsPerMinute + " requests per minute" : "off"));
        }

        /// <summary>Waits, when the carrier's limit is on and reached, until one more request may go out within the minute.</summary>
        public static void WaitForSlot(string carrier)
        {
            while (true)
            {
                TimeSpan wait;
                lock (limits)
                {
                    Limit limit;
                    if (!limits.TryGetValue(carrier, out limit) || !limit.IsEnabled)
                        return;
                    var now = DateTime.UtcNow;
                    while (limit.Sent.Count > 0 && now - limit.Sent.Peek() >= TimeSpan.FromMinutes(1))
                        limit.Sent.Dequeue();
                    if (limit.Sent.Count < limit.MaxRequestsPerMinute)
                    {
                        limit.Sent.Enqueue(now);
                        return;
                    }
                    wait = limit.Sent.Peek().AddMinutes(1) - now;
                }
                Logger?.Invoke(string.Format("{0} rate limit reached; waiting {1:F1}s", carrier, wait.TotalSeconds));
                Thread.Sleep(wait);
            }
        }
    }
}
