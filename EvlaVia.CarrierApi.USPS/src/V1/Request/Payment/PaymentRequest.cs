/*
 * Wraps a list of account roles so they can be sent together in a payment request.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Request.Payment
{
    public class PaymentRequest
    {
        public List<Role> roles { get; set; }
    }

    /// <summary>
    /// Only Role omits null members when serialized; PaymentRequest has no such setting, so a null
    /// roles list is written as null.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Role
    {
        public string roleName { get; set; }
        public string CRID { get; set; }
        public string MID { get; set; }
        public string manifestMID { get; set; }
        public string accountType { get; set; }
        public string accountNumber { get; set; }
        public string permitNumber { get; set; }
        public string permitZipCode { get; set; }
    }
}
