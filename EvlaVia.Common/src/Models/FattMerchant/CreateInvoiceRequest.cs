/*
 * Request body for creating an invoice; the amount in total is kept as a string.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class CreateInvoiceRequest
    {
        /// <summary>
        /// Creates meta, and Meta's own constructor creates an empty lineItems list, so lines can
        /// be added to a new request at once.
        /// </summary>
        public CreateInvoiceRequest()
        {
            meta = new Meta();
        }

        public string customer_id { get; set; }
        public string payment_method_id { get; set; }
        public Meta meta { get; set; }
        public string total { get; set; }
        public string url { get; set; }
        public bool send_now { get; set; }
        public string check_number { get; set; }
        public IList<string> files { get; set; }
    }
}
