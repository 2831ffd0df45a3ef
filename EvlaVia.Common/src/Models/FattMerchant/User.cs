/*
 * Models a user account from the payment API: id, name, email with verification timestamps, admin
 * and API-key flags, and team settings typed object. Timestamps stay unparsed strings, and
 * merchant_options is an untyped list.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class User
    {
        public string id { get; set; }
        public bool system_admin { get; set; }
        public string name { get; set; }
        public string email { get; set; }
        public string email_verification_sent_at { get; set; }
        public string email_verified_at { get; set; }
        public bool is_api_key { get; set; }
        public object acknowledgments { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
        public object deleted_at { get; set; }
        public object brand { get; set; }
        public string gravatar { get; set; }
        public object team_admin { get; set; }
        public object team_enabled { get; set; }
        public object team_role { get; set; }
        public List<object> merchant_options { get; set; }
        public bool is_default { get; set; }
    }
}
