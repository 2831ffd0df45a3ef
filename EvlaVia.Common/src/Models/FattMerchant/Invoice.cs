/*
 * Models a single invoice from the payment API, the record type found in GetInvoicesResponse.data.
 * Money fields are decimal, and timestamps such as sent_at and paid_at are unparsed strings.
 * child_transactions, reminder, customer and user are strongly typed, so the full invoice graph
 * can be read without casting. Members typed object, such as due_at and payment_meta, can hold any
 * value and need checking before use.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class Invoice
    {
        public string id { get; set; }
        public string merchant_id { get; set; }
        public string user_id { get; set; }
        public string customer_id { get; set; }
        public decimal total { get; set; }
        public Meta meta { get; set; }
        public string status { get; set; }
        public bool is_merchant_present { get; set; }
        public string sent_at { get; set; }
        public string viewed_at { get; set; }
        public string paid_at { get; set; }
        public object schedule_id { get; set; }
        public string reminder_id { get; set; }
        public string payment_method_id { get; set; }
        public string url { get; set; }
        public bool is_webpayment { get; set; }
        public object deleted_at { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
        public object due_at { get; set; }
        public bool is_partial_payment_enabled { get; set; }
        public bool payment_attempt_failed { get; set; }
        public string payment_attempt_message { get; set; }
        /// <summary>
        /// Stored as given; nothing here checks balance_due or total_paid against total.
        /// </summary>
        public decimal balance_due { get; set; }
        public decimal total_paid { get; set; }
        public object payment_meta { get; set; }
        public Customer customer { get; set; }
        public User user { get; set; }
        public List<object> files { get; set; }
        public List<ChildTransactions> child_transactions { get; set; }
        public Reminder reminder { get; set; }
    }
}
