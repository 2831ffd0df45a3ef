/*
 * Carries a restricted data token with its expiresIn count, plus any returned errors.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class RestrictedResourceResponse
    {
        public int expiresIn { get; set; }
        public string restrictedDataToken { get; set; }
        public List<Error> errors { get; set; }
    }
}
