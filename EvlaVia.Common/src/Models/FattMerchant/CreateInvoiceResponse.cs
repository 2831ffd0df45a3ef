/*
 * Holds the reply after an invoice is created: ids, amounts, status, timestamps, the linked
 * customer and user, and success and message fields. total, balance_due and total_paid are
 * decimal. Timestamps are strings, and many optional members are typed object, so their values
 * need checking before use. Unlike Invoice, child_transactions and files are untyped lists of
 * object here.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class CreateInvoiceResponse
    {
        public string id { get; set; }
        public string merchant_id { get; set; }
        public string user_id { get; set; }
        public string customer_id { get; set; }
        public Decimal total { get; set; }
        public Meta meta { get; set; }
        public string status { get; set; }
        public object sent_at { get; set; }
        public object viewed_at { get; set; }
        public object paid_at { get; set; }
        public object schedule_id { get; set; }
        public object reminder_id { get; set; }
        public string payment_method_id { get; set; }
        public string url { get; set; }
        public bool is_webpayment { get; set; }
        public object deleted_at { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
        public bool payment_attempt_failed { get; set; }
        public string payment_attempt_message { get; set; }
        public Decimal balance_due { get; set; }
        public Decimal total_paid { get; set; }
        public IList<object> payment_meta { get; set; }
        public Customer customer { get; set; }
        public User user { get; set; }
        public IList<object> files { get; set; }
        public IList<object> child_transactions { get; set; }
        public object reminder { get; set; }
        public string method { get; set; }
        public string card_type { get; set; }
        public string bank_name { get; set; }
        public string bank_type { get; set; }
        /// <summary>
        /// success and message are plain members; nothing here sets them from the other fields.
        /// </summary>
        public bool success { get; set; }
        public string message { get; set; }

    }
}
