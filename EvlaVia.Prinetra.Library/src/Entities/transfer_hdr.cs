/*
 * Entity for one transfer header, keyed in PrinetraEntities by transfer_no. Its shipments are
 * transfer_shipment_hdr rows that carry the same transfer_no. The collection and address members
 * are virtual and excluded from the model, so those rows must be queried separately.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    public partial class transfer_hdr
    {
        /// <summary>
        /// Starts the shipment collection empty to spare null checks; EF never adds to it, since
        /// the member is not mapped.
        /// </summary>
        public transfer_hdr()
        {
            this.transfer_shipment_hdr = new HashSet<transfer_shipment_hdr>();
        }
    
        /// <summary>
        /// Decimal key; each transfer_shipment_hdr row for this transfer holds the same value in
        /// its transfer_no.
        /// </summary>
        public decimal transfer_no { get; set; }
        /// <summary>
        /// On a new instance, non-nullable dates such as this one hold DateTime.MinValue, while
        /// shipping_date and received_date stay null until set.
        /// </summary>
        public System.DateTime planned_recpt_date { get; set; }
        public decimal from_location_id { get; set; }
        public decimal to_location_id { get; set; }
        public string buyer_id { get; set; }
        public string delete_flag { get; set; }
        public Nullable<System.DateTime> shipping_date { get; set; }
        public Nullable<System.DateTime> received_date { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public string shipped_flag { get; set; }
        public string complete_flag { get; set; }
        public string company_id { get; set; }
        public string approved { get; set; }
        public string printed { get; set; }
        public Nullable<System.DateTime> printed_date { get; set; }
        public System.DateTime transfer_date { get; set; }
        public Nullable<decimal> year_for_period { get; set; }
        public Nullable<decimal> period { get; set; }
        public Nullable<decimal> receipt_year { get; set; }
        public Nullable<decimal> receipt_period { get; set; }
        public Nullable<decimal> carrier_id { get; set; }
        public Nullable<int> shipping_route_uid { get; set; }
        public string retrieved_by_wms { get; set; }
        public string retrieved_by_wms_inbound { get; set; }
        public string created_by { get; set; }
        public int line_item_sort_sequence { get; set; }
        public string shipping_instructions { get; set; }
        public string oe_transfer_reserve_flag { get; set; }
        public string omit_transfer_usage_flag { get; set; }
        public string slab_flag { get; set; }
        public string ship_complete_flag { get; set; }
        public string created_from_oe_flag { get; set; }
        public Nullable<System.DateTime> required_ship_date { get; set; }
    
        /// <summary>
        /// Neither navigation member is mapped, so both are null or empty after a query.
        /// </summary>
        public virtual address address { get; set; }
        public virtual ICollection<transfer_shipment_hdr> transfer_shipment_hdr { get; set; }
    }
}
