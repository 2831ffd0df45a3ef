using System.Collections.Generic;

namespace EvlaVia.Common.Helpers.Http
{
    public class HttpClientOptions
    {
        public HttpClientHeaders Headers { get; set; } = new HttpClientHeaders();
        public HttpClientAuthorization Authorization { get; set; }
        public string AuthToken { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string MediaType { get; set; } = "application/json";
    }

    /// <summary>Request headers. The carrier clients add theirs before every call on a client they keep, so adding a
    /// header again replaces its value.</summary>
    public class HttpClientHeaders : Dictionary<string, string>
    {
        public new void Add(string name, string value)
        {
            this[name] = value;
        }
    }
}
