/*
 * Models a stored payment method tied to a customer. Card fields are strings, while bank and most
 * address fields are typed object. has_cvv is an int rather than a bool, and is_default is
 * untyped, so each must be tested by its actual type. The nested customer links back to the owning
 * record.
 */
namespace EvlaVia.Common.Models.FattMerchant
{
    public class PaymentMethod
    {
        public string id { get; set; }
        public string customer_id { get; set; }
        public string merchant_id { get; set; }
        public string user_id { get; set; }
        public string nickname { get; set; }
        /// <summary>
        /// An int, not a bool, so tests on it compare numbers.
        /// </summary>
        public int has_cvv { get; set; }
        public object is_default { get; set; }
        public string method { get; set; }
        public string person_name { get; set; }
        public string card_type { get; set; }
        public string card_last_four { get; set; }
        public string card_exp { get; set; }
        public object bank_name { get; set; }
        public object bank_type { get; set; }
        public object bank_holder_type { get; set; }
        public object address_1 { get; set; }
        public object address_2 { get; set; }
        public object address_city { get; set; }
        public object address_state { get; set; }
        public object address_zip { get; set; }
        /// <summary>
        /// Among the address fields, only address_country is typed string.
        /// </summary>
        public string address_country { get; set; }
        public object purged_at { get; set; }
        public object deleted_at { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
        public object card_exp_datetime { get; set; }
        public bool is_usable_in_vt { get; set; }
        public bool is_tokenized { get; set; }
        public Customer customer { get; set; }
    }
}
