/*
 * Invoice metadata whose constructor creates an empty lineItems list. tax and subtotal are set
 * directly and are not derived from the lines.
 */
using System.Collections.Generic;

namespace EvlaVia.Common.Models.FattMerchant
{
    public class Meta
    {
        public Meta()
        {
            lineItems = new List<LineItem>();
        }

        public int tax { get; set; }
        public double subtotal { get; set; }
        public List<LineItem> lineItems { get; set; }
        public string memo { get; set; }
        public string type { get; set; }
    }
}
