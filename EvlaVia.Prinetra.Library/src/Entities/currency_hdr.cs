/*
 * Holds one currency record, made of scalar values plus two collections that link it to its
 * currency_line rows and to customer objects.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    public class currency_hdr
    {

        public currency_hdr()
        {
            // Both collections start as empty HashSets, so code can add items to a new instance
            // without a null check, though the public setters can still replace them.
            this.currency_line = new HashSet<currency_line>();
            customers = new HashSet<customer>();
        }

    
        public decimal currency_id { get; set; }
        public string currency_desc { get; set; }
        public string delete_flag { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public string currency_mask { get; set; }
        public string available_for_orders_invoices { get; set; }
        public Nullable<int> iso_currency_cd { get; set; }
    
        public virtual ICollection<currency_line> currency_line { get; set; }
        public virtual ICollection<customer> customers { get; set; }
    }
}
