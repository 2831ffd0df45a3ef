/*
 * Converts between objects and JSON HTTP bodies with Newtonsoft.Json. Requests become UTF-8
 * application/json string content. Responses are read by blocking on the body and then parsed, and
 * malformed JSON is rethrown as ClientException carrying the raw text.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;

namespace EVMETEC.Clients.Common
{
    public static class HttpExtensions
    {
        public static HttpContent SerializeRequestBody(this object inObj)
        {
            var requestString = JsonConvert.SerializeObject(inObj);
            return new StringContent(requestString, Encoding.UTF8, "application/json");
        }

        public static T DeserializeResponseBody<T>(this HttpResponseMessage msg)
        {
            var responseStr = msg.Content.ReadAsStringAsync().Result;

            try
            {
                return JsonConvert.DeserializeObject<T>(responseStr);
            }
            catch (JsonReaderException ex)
            {
                throw new ClientException($"Invalid Json result: {responseStr}", ex);
            }
        }
    }
}
