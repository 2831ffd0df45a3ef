/*
 * Entity for one line of a pick ticket, keyed in PrinetraEntities by pick_ticket_no plus
 * line_number, so line numbers repeat across tickets. Its two navigation members are virtual and
 * not mapped. To reach the parent ticket, query oe_pick_ticket on pick_ticket_no; to reach the
 * item, query inv_mast on inv_mast_uid.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    
    public class oe_pick_ticket_detail
    {
        public string company_id { get; set; }
        /// <summary>
        /// First part of the composite key, and the value shared with the parent oe_pick_ticket
        /// row.
        /// </summary>
        public decimal pick_ticket_no { get; set; }
        public decimal line_number { get; set; }
        public Nullable<decimal> print_quantity { get; set; }
        public Nullable<decimal> ship_quantity { get; set; }
        public Nullable<decimal> freight_in { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public string unit_of_measure { get; set; }
        public decimal unit_size { get; set; }
        public decimal unit_quantity { get; set; }
        public decimal oe_line_no { get; set; }
        public Nullable<decimal> qty_requested { get; set; }
        public Nullable<decimal> qty_to_pick { get; set; }
        public string staged { get; set; }
        public Nullable<decimal> release_no { get; set; }
        /// <summary>
        /// Non-nullable and matched against the key of inv_mast; a new row left unset holds 0.
        /// </summary>
        public int inv_mast_uid { get; set; }
        public Nullable<int> invoice_line_uid { get; set; }
        public string created_by { get; set; }
        public Nullable<int> freight_code_uid { get; set; }
        public string unit_quantity_edited { get; set; }
        public string environmental_fee_flag { get; set; }
        public string admin_fee_flag { get; set; }
        public Nullable<decimal> original_freight_in { get; set; }
        public string inspected_flag { get; set; }
        public Nullable<decimal> qty_scanned { get; set; }
        public string freight_in_min_applied_flag { get; set; }
        public string box_number { get; set; }
        public Nullable<decimal> original_qty_to_pick { get; set; }
        public string country_of_origin { get; set; }
        public Nullable<int> sub_pick_ticket_no { get; set; }
        public Nullable<int> shipping_country_code_uid { get; set; }
        public string box_lpn { get; set; }
        public string print_part_no { get; set; }
    
        /// <summary>
        /// Both navigation properties stay null after a query.
        /// </summary>
        public virtual oe_pick_ticket oe_pick_ticket { get; set; }
        public virtual inv_mast inv_mast { get; set; }
    }
}
