using System.Collections.Generic;

namespace EvlaVia.Common.Helpers.Http
{
    public class HttpClientOptions
    {
        public Dictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();
        public HttpClientAuthorization Authorization { get; set; }
        public string AuthToken { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string MediaType { get; set; } = "application/json";
    }
}
