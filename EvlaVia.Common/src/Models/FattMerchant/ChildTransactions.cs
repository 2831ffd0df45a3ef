/*
 * Models one transaction record from the payment API using snake_case member names. The type is
 * recursive: child_transactions holds more ChildTransactions, so a transaction can nest others to
 * any depth. It also links to Meta, Customer and PaymentMethod. Members typed object take any
 * value and must be inspected or cast before use, and timestamps are plain strings that are not
 * parsed here.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class ChildTransactions
    {
        public string id { get; set; }
        public string invoice_id { get; set; }
        public string reference_id { get; set; }
        public string recurring_transaction_id { get; set; }
        public string type { get; set; }
        public object source { get; set; }
        public string merchant_id { get; set; }
        public string user_id { get; set; }
        public string customer_id { get; set; }
        public string payment_method_id { get; set; }
        public object is_manual { get; set; }
        public bool success { get; set; }
        public object message { get; set; }
        public Meta meta { get; set; }
        public object total { get; set; }
        public string method { get; set; }
        public bool pre_auth { get; set; }
        public string last_four { get; set; }
        public object receipt_email_at { get; set; }
        public object receipt_sms_at { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
        public object total_refunded { get; set; }
        public bool is_refundable { get; set; }
        public object is_voided { get; set; }
        public bool is_voidable { get; set; }
        public string schedule_id { get; set; }
        public Customer customer { get; set; }
        /// <summary>
        /// May be null or empty, which is where code walking the tree has to stop.
        /// </summary>
        public List<ChildTransactions> child_transactions { get; set; }
        public PaymentMethod payment_method { get; set; }
    }

}
