/*
 * Entity for one shipment of a transfer, keyed in PrinetraEntities by its own
 * transfer_shipment_hdr_uid rather than by transfer_no, so one transfer can have several rows. The
 * transfer_hdr and address members are virtual and left out of the model.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    
    public class transfer_shipment_hdr
    {
        public int transfer_shipment_hdr_uid { get; set; }
        /// <summary>
        /// Links to transfer_hdr.transfer_no; the transfer_hdr property below is never populated,
        /// so join on this value.
        /// </summary>
        public decimal transfer_no { get; set; }
        public int transfer_shipment_no { get; set; }
        public Nullable<decimal> carrier_id { get; set; }
        public string carrier_tracking_no { get; set; }
        public Nullable<System.DateTime> print_date { get; set; }
        public Nullable<System.DateTime> ship_date { get; set; }
        public Nullable<System.DateTime> shipment_recpt_date { get; set; }
        public Nullable<System.DateTime> planned_recpt_date { get; set; }
        public Nullable<int> shipping_route_uid { get; set; }
        public Nullable<decimal> period { get; set; }
        public Nullable<decimal> year_for_period { get; set; }
        public string retrieved_by_wms { get; set; }
        public System.DateTime date_created { get; set; }
        public string created_by { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public int row_status_flag { get; set; }
        public string print_canadian_b3_forms_flag { get; set; }
        /// <summary>
        /// A string here, unlike the decimal invoice_no on oe_pick_ticket.
        /// </summary>
        public string invoice_no { get; set; }
    
        public virtual address address { get; set; }
        public virtual transfer_hdr transfer_hdr { get; set; }
    }
}
