/*
 * Three plain string fields for a validation reply, bound by property name.
 */
using Newtonsoft.Json;

namespace EvlaVia.CarrierApi.Endicia.Models
{
    public class ValidateClient
    {
        public string result { get; set; }
        public string type { get; set; }
        public string LassoRedirectURL { get; set; }
    }
}
