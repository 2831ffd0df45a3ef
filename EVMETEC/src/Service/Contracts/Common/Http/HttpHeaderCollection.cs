/*
 * List of headers looked up by kind. Duplicate kinds are allowed; the indexer returns the first
 * match or null, and Contains reports whether any header of that kind exists.
 */
using System.Collections.Generic;
using System.Linq;

namespace EVMETEC.Service.Contracts.Common.Http
{
    public class HttpHeaderCollection : List<HttpHeader>
    {
        public HttpHeader this[HttpHeaderType headerType]
        {
            get { return this.FirstOrDefault(e => e.Type == headerType); }
        }

        public bool Contains(HttpHeaderType headerType)
        {
            return this.Any(e => e.Type == headerType);
        }
    }
}
