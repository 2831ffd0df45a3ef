/*
 * Describes an invoice reminder: its rule and rule_text, last and next run times, count and max,
 * status, and upcoming occurrences held as strings.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class Reminder
    {
        public string id { get; set; }
        public string merchant_id { get; set; }
        public string user_id { get; set; }
        public bool active { get; set; }
        public int count { get; set; }
        public string rule { get; set; }
        public object last_run_at { get; set; }
        public string next_run_at { get; set; }
        /// <summary>
        /// The @ prefix lets the property be named event even though that is a C# keyword; the
        /// member's name is still event.
        /// </summary>
        public string @event { get; set; }
        public object meta { get; set; }
        public string payment_method_id { get; set; }
        public string customer_id { get; set; }
        public string created_at { get; set; }
        public string updated_at { get; set; }
        public object deleted_at { get; set; }
        public string rule_text { get; set; }
        public List<string> future_occurrences { get; set; }
        public int max { get; set; }
        public object end_at { get; set; }
        public string status { get; set; }
    }
}
