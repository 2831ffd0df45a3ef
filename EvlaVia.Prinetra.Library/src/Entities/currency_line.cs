/*
 * Holds one exchange-rate row for a currency, with a reference back to its currency_hdr and a
 * collection of related oe_hdr objects.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    public class currency_line
    {

        public currency_line()
        {
            // Only oe_hdr starts as an empty HashSet; the currency_hdr reference stays null until
            // something assigns it.
            this.oe_hdr = new HashSet<oe_hdr>();
        }

    
        public decimal currency_id { get; set; }
        public decimal currency_per { get; set; }
        public decimal exchange_rate { get; set; }
        public System.DateTime exchange_date { get; set; }
        public decimal exchange_cost { get; set; }
        public string delete_flag { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        /// <summary>
        /// This is nullable, unlike currency_id, so a row can leave the target currency unset.
        /// </summary>
        public Nullable<decimal> to_currency_id { get; set; }
        public int currency_line_uid { get; set; }
        public int exchange_rate_type { get; set; }
    
        public virtual currency_hdr currency_hdr { get; set; }
        public virtual ICollection<oe_hdr> oe_hdr { get; set; }
    }
}
