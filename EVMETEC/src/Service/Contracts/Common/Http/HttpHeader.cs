/*
 * Pairs a header kind from HttpHeaderType with its string value.
 */
namespace EVMETEC.Service.Contracts.Common.Http
{
    public class HttpHeader
    {
        public HttpHeaderType Type { get; set; }
        public string Value { get; set; }
    }
}
