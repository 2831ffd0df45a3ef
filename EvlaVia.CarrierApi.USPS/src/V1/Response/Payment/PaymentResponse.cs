/*
 * Receives the answer to a payment request: an authorization token plus a list of roles.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.USPS.V1.Response.Payment
{
    public class PaymentResponse
    {
        public string paymentAuthorizationToken { get; set; }
        public List<Role> roles { get; set; }
    }

    /// <summary>
    /// This Role is a separate type from the request's Role, and it lacks the setting that drops
    /// nulls, which only matters when writing JSON.
    /// </summary>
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
