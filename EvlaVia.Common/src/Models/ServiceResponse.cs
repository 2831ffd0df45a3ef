using System.Net;

namespace EvlaVia.Common.Models
{
    public class ServiceResponse
    {
        public bool IsSucceeded { get; set; }
        public object Message { get; set; }
        public HttpStatusCode StatusCode { get; set; }
        public string CustomField { get; set; }
    }
}
