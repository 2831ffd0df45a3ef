/*
 * Holds a client validation reply: a result, a type, a redirect URL and a nested response whose
 * errors list pairs each code with its message.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.UPS.API
{
    public class ValidateClient
    {
        public string result { get; set; }
        public string type { get; set; }
        public string LassoRedirectURL { get; set; }
        public Response response { get; set; }
    }

    public class Response
    {
        public List<Error> errors { get; set; }
    }
    public class Error
    {
        public string code { get; set; }
        public string message { get; set; }
    }







}
