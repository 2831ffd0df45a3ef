/*
 * One page of invoice results: data holds the Invoice records. current_page, last_page and
 * per_page are ints, while the other paging fields are strings or untyped objects.
 */
using System.Collections.Generic;
using System.Linq;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class GetInvoicesResponse
    {
        public int current_page { get; set; }
        public List<Invoice> data { get; set; }
        public string first_page_url { get; set; }
        public object from { get; set; }
        public int last_page { get; set; }
        public string last_page_url { get; set; }
        public object next_page_url { get; set; }
        public object path { get; set; }
        public int per_page { get; set; }
        public object prev_page_url { get; set; }
        public object to { get; set; }
        public object total { get; set; }
    }
}
