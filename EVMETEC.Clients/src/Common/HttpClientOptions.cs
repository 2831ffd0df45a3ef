/*
 * Carries a client name and an optional timeout, left null unless set.
 */
using System;

namespace EVMETEC.Clients.Common
{
    public class HttpClientOptions
    {
        public HttpClientOptions(string name)
        {
            Name = name; 
        }

        public string Name { get; set; }

        public TimeSpan? Timeout { get; set; }
    }
}
