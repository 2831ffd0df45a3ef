/*
 * Entity for one row of the oe_pick_ticket table, keyed in PrinetraEntities by pick_ticket_no
 * alone. It is a flat record of scalar columns. The two navigation members at the end are virtual,
 * so the context ignores them, and joins to the order header or to detail rows must be written on
 * order_no and pick_ticket_no. Nullable types mark columns that may hold NULL, and the string
 * flags carry whatever text the table stores.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    public partial class oe_pick_ticket
    {
        /// <summary>
        /// Starts the detail collection empty so callers can add to it or loop over it without a
        /// null check. EF never fills it because the property is not mapped, so it stays empty
        /// after a query unless code fills it.
        /// </summary>
        public oe_pick_ticket()
        {
            this.oe_pick_ticket_detail = new HashSet<oe_pick_ticket_detail>();
        }

        public string company_id { get; set; }
        /// <summary>
        /// Sole primary key; oe_pick_ticket_detail rows carry the same decimal value in their own
        /// pick_ticket_no.
        /// </summary>
        public decimal pick_ticket_no { get; set; }
        /// <summary>
        /// Kept as a string; joins to oe_hdr go through this value, since the oe_hdr property below
        /// is never populated.
        /// </summary>
        public string order_no { get; set; }
        public Nullable<System.DateTime> print_date { get; set; }
        public Nullable<decimal> carrier_id { get; set; }
        public string tracking_no { get; set; }
        public string instructions { get; set; }
        public Nullable<decimal> freight_out { get; set; }
        public Nullable<decimal> freight_in { get; set; }
        public Nullable<System.DateTime> ship_date { get; set; }
        public Nullable<decimal> invoice_no { get; set; }
        public string pick_and_hold { get; set; }
        /// <summary>
        /// On a new instance, non-nullable members such as date_created and invoice_batch_uid hold
        /// DateTime.MinValue and 0, and those values are written as they are unless set.
        /// </summary>
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public string printed_flag { get; set; }
        public decimal location_id { get; set; }
        public string delete_flag { get; set; }
        public string direct_shipment { get; set; }
        public string front_counter_tax { get; set; }
        public Nullable<decimal> total_tax { get; set; }
        public string front_counter { get; set; }
        public string invoice_id_when_shipped { get; set; }
        public string auxiliary { get; set; }
        public Nullable<int> freight_code_uid { get; set; }
        public int invoice_batch_uid { get; set; }
        public int delivery_list_status { get; set; }
        public string retrieved_by_wms { get; set; }
        public string picker { get; set; }
        public int line_item_sort_sequence { get; set; }
        public int confirmable_row_status_flag { get; set; }
        public string created_by { get; set; }
        public Nullable<int> oe_pick_ticket_type_cd { get; set; }
        public string weight_override_flag { get; set; }
        public Nullable<decimal> override_value { get; set; }
        public Nullable<decimal> outgoing_freight_cost { get; set; }
        public string quality_control { get; set; }
        public string packing_list_printed_flag { get; set; }
        public string dea_pick_ticket_flag { get; set; }
        public string packer { get; set; }
        public string checker { get; set; }
        public string review_shipment_flag { get; set; }
        public Nullable<decimal> original_freight_out { get; set; }
        public string exported_to_router_flag { get; set; }
        public string price_confirmed_flag { get; set; }
        public string ship_confirmed_flag { get; set; }
        public Nullable<int> orig_sort_order { get; set; }
        public string vics_bol_number { get; set; }
        public Nullable<decimal> out_freight_cost { get; set; }
        public string freight_out_edited_flag { get; set; }
        public string print_prices_on_packinglist { get; set; }
        public Nullable<decimal> pregenerated_invoice_no { get; set; }
        public Nullable<decimal> prepaid_freight_out { get; set; }
        public string print_canadian_b3_forms_flag { get; set; }
        public string pro_number { get; set; }
        public string packing_list_print_by { get; set; }
        public Nullable<System.DateTime> packing_list_print_date { get; set; }
        public string slab_flag { get; set; }
        public string shipping_account { get; set; }
        public string sid_no { get; set; }
        public Nullable<System.DateTime> sent_to_att_date { get; set; }
        public string user_confirmed_pick_flag { get; set; }
        public string scan { get; set; }
        public Nullable<decimal> actual_fedex_freight_out { get; set; }
        public string diff_fedex_charge_flag { get; set; }
        public string pick_confirmed_flag { get; set; }
        public string sent_to_trackabout_flag { get; set; }
        public Nullable<int> shipping_route_uid { get; set; }
    
        /// <summary>
        /// Ignored by the model, so it is null on every loaded ticket.
        /// </summary>
        public virtual oe_hdr oe_hdr { get; set; }
        public virtual ICollection<oe_pick_ticket_detail> oe_pick_ticket_detail { get; set; }
    }
}
