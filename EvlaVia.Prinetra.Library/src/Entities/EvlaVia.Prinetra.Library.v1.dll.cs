/*
 * Defines data-only types for customers, inventory items, notepad classes and note areas, all in
 * one namespace. Each type is a bag of public auto-properties with no checks, so any value,
 * including null for strings, is accepted and stored as given. customer and inv_mast also hold
 * virtual navigation members that link them to related types: collections for one-to-many links
 * and single references for others. Their constructors fill only the collection members with empty
 * HashSets. Setting an id property never updates the matching navigation member, and setting a
 * navigation member never updates the id.
 */
namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Holds one customer's account, credit, billing, pricing and printing settings, plus links to
    /// its orders, ship-to records, company, contacts, currency and address. The only behaviour is
    /// in the constructor.
    /// </summary>
    public class customer
    {
        /// <summary>
        /// Gives all seven collection members an empty HashSet, so callers can Add right away
        /// without a null check. The single-reference members (company, contact, contact1,
        /// currency_hdr, address) are not set here and start as null. The collection setters are
        /// public, so later code can replace a set or assign null, and readers cannot rely on a
        /// collection always being present.
        /// </summary>
        public customer()
        {
            this.oe_hdr = new HashSet<oe_hdr>();
            this.oe_hdr1 = new HashSet<oe_hdr>();
            this.oe_hdr2 = new HashSet<oe_hdr>();
            this.oe_hdr3 = new HashSet<oe_hdr>();
            this.oe_hdr4 = new HashSet<oe_hdr>();
            this.oe_hdr5 = new HashSet<oe_hdr>();
            this.ship_to = new HashSet<ship_to>();
        }
    
        /// <summary>
        /// A non-nullable decimal, so an unset customer_id reads as 0 rather than null. It is a
        /// separate property from the int customer_uid further down, and the class does not keep
        /// the two in step.
        /// </summary>
        public decimal customer_id { get; set; }
        /// <summary>
        /// Setting this string does not change the company reference, and assigning company does
        /// not change this string. Code that changes one must update the other itself.
        /// </summary>
        public string company_id { get; set; }
        /// <summary>
        /// Yes/no style settings here and below are plain strings. Any text, an empty string or
        /// null is stored without a check, so readers must handle values outside the ones they
        /// expect.
        /// </summary>
        public string taxable_flag { get; set; }
        public string resale_certificate { get; set; }
        /// <summary>
        /// Nullable, so "no limit recorded" (null) is kept apart from a limit of 0. Nothing checks
        /// credit_limit_used against credit_limit: for example, a limit of 500 with 800 used is
        /// stored as given.
        /// </summary>
        public Nullable<decimal> credit_limit { get; set; }
        public Nullable<decimal> credit_limit_used { get; set; }
        public string terms_id { get; set; }
        public string salesrep_id { get; set; }
        public string ar_account_no { get; set; }
        public string revenue_account_no { get; set; }
        public string cos_account_no { get; set; }
        public string allowed_account_no { get; set; }
        public string terms_account_no { get; set; }
        /// <summary>
        /// Only a stored value. Setting it does not remove the customer from any collection or
        /// change its related objects.
        /// </summary>
        public string delete_flag { get; set; }
        /// <summary>
        /// A non-nullable DateTime. If it is never assigned it holds default(DateTime), the
        /// smallest DateTime value, and not null. The same holds for date_last_modified.
        /// </summary>
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public string customer_id_string { get; set; }
        public string freight_account_no { get; set; }
        public string brokerage_account_no { get; set; }
        /// <summary>
        /// Five parallel class slots kept as separate string properties, not a list. Code that
        /// handles all of them must name each of the five.
        /// </summary>
        public string class_1id { get; set; }
        public string class_2id { get; set; }
        public string class_3id { get; set; }
        public string class_4id { get; set; }
        public string class_5id { get; set; }
        /// <summary>
        /// A nullable decimal with no range or scale check. The class does not decide whether a
        /// discount is stored as a whole percent or as a fraction.
        /// </summary>
        public Nullable<decimal> trade_percent_disc { get; set; }
        public string accept_partial_orders { get; set; }
        public Nullable<decimal> acceptable_wait_time { get; set; }
        public Nullable<decimal> price_file_id { get; set; }
        public string edi_or_paper { get; set; }
        public string security_info { get; set; }
        public string interchg_receiver_id { get; set; }
        public string intl_san { get; set; }
        public string credit_card_no { get; set; }
        public string credit_card_type { get; set; }
        public string credit_card_name { get; set; }
        /// <summary>
        /// Nullable, so a missing expiration date is null. The class does not compare it with any
        /// other date.
        /// </summary>
        public Nullable<System.DateTime> credit_card_expiration_date { get; set; }
        public string last_check_number { get; set; }
        public Nullable<decimal> last_check_amount { get; set; }
        public Nullable<System.DateTime> last_check_date { get; set; }
        public string receivable_group_id { get; set; }
        public Nullable<decimal> credit_limit_per_order { get; set; }
        public string open_item_balance_forward { get; set; }
        public string order_acknowledgments { get; set; }
        public string accept_interchangeable_items { get; set; }
        public string bill_to_contact_id { get; set; }
        public string generate_finance_charges { get; set; }
        public Nullable<decimal> limit_max_shipments_per_order { get; set; }
        public string credit_limit_check_at_shipment { get; set; }
        public string generate_customer_statements { get; set; }
        public Nullable<decimal> sic_code { get; set; }
        public Nullable<decimal> minimum_order_dollar_amount { get; set; }
        public string federal_exemption_number { get; set; }
        public string other_exemption_number { get; set; }
        public string floor_plan_account { get; set; }
        public string default_disposition { get; set; }
        /// <summary>
        /// Unlike most numeric settings around it, these three finance-charge values are
        /// non-nullable decimals. They cannot express "not set" and read as 0 when unassigned.
        /// </summary>
        public decimal fc_percentage { get; set; }
        public decimal fc_grace_days { get; set; }
        public decimal minimum_finance_charge { get; set; }
        public string fc_cycle { get; set; }
        public Nullable<System.DateTime> last_fc_date { get; set; }
        public string statement_frequency_id { get; set; }
        public Nullable<decimal> highest_credit_limit_used { get; set; }
        public string billed_on_gross_net_qty { get; set; }
        public string state_excise_tax_exemption_no { get; set; }
        public string credit_status { get; set; }
        public string deferred_revenue_account_no { get; set; }
        public string override_revenue_by_item { get; set; }
        public string pick_ticket_type { get; set; }
        public string finance_chg_revenue_account_no { get; set; }
        public Nullable<decimal> finance_charge_ship_to_id { get; set; }
        public string customer_name { get; set; }
        public string use_consolidated_invoicing { get; set; }
        public string ci_for_complete_orders_only { get; set; }
        public string ci_print_detail { get; set; }
        /// <summary>
        /// A decimal, so fractional counts such as 1.5 are accepted as given. It is non-nullable
        /// and defaults to 0.
        /// </summary>
        public decimal invoice_print_qty { get; set; }
        public string fob_required_flag { get; set; }
        public string cod_required_flag { get; set; }
        /// <summary>
        /// Nullable&lt;byte&gt; covers only 0 to 255, while pricing_method_cd_web below is
        /// Nullable&lt;int&gt;. Copying the web value here needs an explicit cast. In an unchecked
        /// context 300 becomes 44 (300 minus 256), and in a checked context the cast throws
        /// OverflowException.
        /// </summary>
        public Nullable<byte> pricing_method_cd { get; set; }
        public Nullable<int> source_price_cd { get; set; }
        public Nullable<decimal> multiplier { get; set; }
        public string po_no_required { get; set; }
        public Nullable<decimal> consolidated_ship_to_id { get; set; }
        public Nullable<int> customer_statement_history_uid { get; set; }
        /// <summary>
        /// A non-nullable int that reads as 0 when unset. statement_batch_uid below behaves the
        /// same way.
        /// </summary>
        public int invoice_batch_uid { get; set; }
        public string trading_partner_name { get; set; }
        public Nullable<decimal> default_rebate_location_id { get; set; }
        public string lot_bill_summary_on_invoices { get; set; }
        public string print_zero_dollar_customers { get; set; }
        /// <summary>
        /// A non-nullable short, while the related generate_invoices_by further down is
        /// Nullable&lt;short&gt;. Only the invoice setting can hold null.
        /// </summary>
        public short generate_statements_by { get; set; }
        public string pending_payment_account_no { get; set; }
        public string print_prices_on_packinglist { get; set; }
        public string job_pricing { get; set; }
        public Nullable<short> record_type { get; set; }
        public string record_source { get; set; }
        public string slx_contactid { get; set; }
        public int statement_batch_uid { get; set; }
        public string allow_advance_billing { get; set; }
        public string advance_bill_account_no { get; set; }
        /// <summary>
        /// An int, while the exclude_* settings just below are strings. Code that treats all
        /// pick-ticket options alike must convert between the two types;
        /// include_non_alloc_on_pack_list is an int as well.
        /// </summary>
        public int include_non_alloc_on_pick_tix { get; set; }
        public string exclude_canceld_from_pick_tix { get; set; }
        public string exclude_hold_from_pick_tix { get; set; }
        public string exclude_canceld_from_pack_list { get; set; }
        public string exclude_hold_from_pack_list { get; set; }
        public string exclude_canceld_from_order_ack { get; set; }
        public string exclude_hold_from_order_ack { get; set; }
        public string disp_addl_info_on_invc_flag { get; set; }
        public Nullable<decimal> remit_to_address_id { get; set; }
        public string default_branch_id { get; set; }
        public Nullable<int> cust_part_no_group_hdr_uid { get; set; }
        /// <summary>
        /// A non-nullable decimal that defaults to 0. It is not kept in step with the currency_hdr
        /// reference, and inv_mast.currency_id is nullable, so comparisons between the two must
        /// handle null.
        /// </summary>
        public decimal currency_id { get; set; }
        public string override_profit_limit { get; set; }
        public Nullable<decimal> minimum_order_line_profit { get; set; }
        public Nullable<decimal> maximum_order_line_profit { get; set; }
        public Nullable<decimal> minimum_order_profit { get; set; }
        public Nullable<decimal> maximum_order_profit { get; set; }
        public Nullable<System.DateTime> date_acct_opened { get; set; }
        public string created_by { get; set; }
        public int include_non_alloc_on_pack_list { get; set; }
        public string print_packinglist_in_shipping { get; set; }
        public Nullable<int> source_type_cd { get; set; }
        public Nullable<int> pricing_method_cd_web { get; set; }
        public Nullable<int> source_price_cd_web { get; set; }
        public Nullable<decimal> multiplier_web { get; set; }
        public string default_orders_to_will_call { get; set; }
        public string send_ucc128info { get; set; }
        public string mfr_no { get; set; }
        public string always_use_job_price { get; set; }
        public string allow_non_job_item { get; set; }
        public string prompt_for_non_job_item { get; set; }
        public string allow_exceed_job_qty { get; set; }
        public string print_lot_attrib_on_invoice { get; set; }
        public string print_lot_attrib_on_packlist { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt;, so only whole percentages fit. A value such as 10.5 cannot be
        /// stored. The class does not check that either tolerance is within any range.
        /// </summary>
        public Nullable<int> over_tolerance_percentage { get; set; }
        public Nullable<int> under_tolerance_percentage { get; set; }
        public int customer_type_cd { get; set; }
        public string lead_source_id { get; set; }
        public Nullable<int> data_identifier_group_uid { get; set; }
        public string passport_customer_id { get; set; }
        public Nullable<int> cost_center_tracking_option { get; set; }
        public int fascor_wms_pricing_option { get; set; }
        public string allow_item_level_contract_flag { get; set; }
        /// <summary>
        /// A non-nullable decimal, unlike the nullable credit_limit. An unset value therefore reads
        /// as 0 and cannot be told apart from an explicit zero.
        /// </summary>
        public decimal ship_to_credit_limit { get; set; }
        public string legacy_id { get; set; }
        public string parker_customer_cd { get; set; }
        public string web_enabled_flag { get; set; }
        public string allow_line_item_freight_flag { get; set; }
        public string service_terms_id { get; set; }
        /// <summary>
        /// A non-nullable decimal with no range check. A value of 0 and an unset value look the
        /// same.
        /// </summary>
        public decimal downpayment_percentage { get; set; }
        public string req_pymt_upon_release_of_items { get; set; }
        public string include_dp_summary_on_invoices { get; set; }
        public string job_number_required_flag { get; set; }
        public Nullable<int> freight_charge_uid { get; set; }
        public string send_dsc856_flag { get; set; }
        public string pass_through_option_flag { get; set; }
        public Nullable<decimal> district_id { get; set; }
        public string enable_budget_codes_flag { get; set; }
        public string enable_aggregate_budgets_flag { get; set; }
        public Nullable<int> max_orders_per_budget { get; set; }
        public string preferred_flag { get; set; }
        public string use_last_margin_pricing_flag { get; set; }
        /// <summary>
        /// One of three non-nullable int tier codes. Tier 2 and tier 3 are declared further down
        /// rather than next to this one, so a search for all three must look past the lines in
        /// between.
        /// </summary>
        public int invoice_comp_cost_cd_tier1 { get; set; }
        public Nullable<int> apply_fuel_surcharges_cd { get; set; }
        public string applied_fuelcharges_to_ds_flag { get; set; }
        public string suppress_zero_dollar_flag { get; set; }
        public int invoice_comp_cost_cd_tier2 { get; set; }
        public int invoice_comp_cost_cd_tier3 { get; set; }
        public Nullable<int> days_until_quote_expires { get; set; }
        public string signature_required_flag { get; set; }
        public string reclaim_discount_on_memos_flag { get; set; }
        public Nullable<int> promise_date_buffer { get; set; }
        public Nullable<int> order_surcharge_uid { get; set; }
        public Nullable<System.DateTime> salesrep_assigned_date { get; set; }
        public string clock_cell_tracking_flag { get; set; }
        public string environmental_fee_flag { get; set; }
        public string admin_fee_flag { get; set; }
        public string epa_cert_on_file_flag { get; set; }
        public string split_cores_flag { get; set; }
        public Nullable<int> order_disc_type { get; set; }
        public Nullable<decimal> order_disc_factor { get; set; }
        public Nullable<decimal> freight_markup_multiplier { get; set; }
        public string floor_plan_taxable_flag { get; set; }
        public string use_vendor_contracts_flag { get; set; }
        public string pedigree_customer { get; set; }
        public string national_account_flag { get; set; }
        public Nullable<int> order_priority_uid { get; set; }
        public string manufacturer_distributor_no { get; set; }
        public Nullable<decimal> manufacturer_program_type_pct { get; set; }
        public string manufacturer_rebate_loc { get; set; }
        public string use_vendor_item_terms_flag { get; set; }
        public string rental_update_flag { get; set; }
        public string foreign_currency_guarantee_type { get; set; }
        public Nullable<int> sales_market_group_uid { get; set; }
        public string special_labeling_flag { get; set; }
        public string special_packaging_flag { get; set; }
        public string sfdc_account_id { get; set; }
        public Nullable<System.DateTime> sfdc_create_date { get; set; }
        public Nullable<System.DateTime> sfdc_update_date { get; set; }
        public string use_sys_ups_handling_chrg_flag { get; set; }
        public decimal ups_handling_charge { get; set; }
        public string zoom360_grade { get; set; }
        public Nullable<System.DateTime> zoom360_grade_expiration_date { get; set; }
        public string price_label_flag { get; set; }
        public string print_complete_orders_flag { get; set; }
        public Nullable<int> buy_list_hdr_uid { get; set; }
        public Nullable<int> days_overdue_for_credit_hold { get; set; }
        public string print_pick_fee_flag { get; set; }
        public Nullable<int> gl_code_list_hdr_uid { get; set; }
        public string cmi_customer_note { get; set; }
        public string gl_code_override_flag { get; set; }
        public string rma_revenue_account_no { get; set; }
        public string so_po_no_required_flag { get; set; }
        public string ar_batch_type { get; set; }
        public string use_int_address_format_flag { get; set; }
        public string ucc128_form_filename { get; set; }
        public string lowest_across_libraries_flag { get; set; }
        public string price_rounding_flag { get; set; }
        public string dealer_wrrty_claims_account_no { get; set; }
        public string include_aging_info_on_invoice_flag { get; set; }
        public Nullable<int> decimal_precision_price { get; set; }
        public string private_label_flag { get; set; }
        public string cfn_cost_goods_sold_account { get; set; }
        public string cfn_receivable_account { get; set; }
        public string cfn_revenue_account { get; set; }
        public string servicebench_servicer_no { get; set; }
        public string apply_convenience_fee_flag { get; set; }
        public Nullable<decimal> default_kit_markup_percent { get; set; }
        /// <summary>
        /// Nullable&lt;short&gt; with no check. The class accepts 0, 13 or a negative number as a
        /// start month just as readily as 1 to 12.
        /// </summary>
        public Nullable<short> fiscal_year_start_month { get; set; }
        public string sales_tax_payable_account_no { get; set; }
        public string customer_tax_class { get; set; }
        public string cons_backorders_flag { get; set; }
        public string servicebench_alt_servicer_no { get; set; }
        public string always_use_eft_payment_flag { get; set; }
        public string eft_validation_sent_flag { get; set; }
        public Nullable<decimal> scheduled_order_discount { get; set; }
        public Nullable<decimal> will_call_discount { get; set; }
        public Nullable<decimal> import_price_tolerance { get; set; }
        public Nullable<decimal> freight_threshold { get; set; }
        public Nullable<int> partner_program_uid { get; set; }
        public string place_orders_on_hold { get; set; }
        public string order_hold_class_id { get; set; }
        public string duplicate_po_no { get; set; }
        public string forms_output_print_flag { get; set; }
        public string forms_output_email_flag { get; set; }
        public string forms_output_fax_flag { get; set; }
        public Nullable<int> customer_consolidation_method { get; set; }
        public string consolidate_per_order { get; set; }
        public Nullable<int> edi846pas_reference_no { get; set; }
        public string purchasing_contact_id { get; set; }
        public Nullable<decimal> customer_disc_pct { get; set; }
        public string hold_invoice_flag { get; set; }
        public Nullable<short> generate_invoices_by { get; set; }
        public Nullable<decimal> vendor_id { get; set; }
        public string courtesy_past_due_flag { get; set; }
        public string generic_desc_on_packinglist_flag { get; set; }
        public string generic_desc_on_invoice_ack_flag { get; set; }
        public string fill_or_kill_flag { get; set; }
        public string prevent_dc_switching_flag { get; set; }
        public string bypass_def_item_uom_flag { get; set; }
        public string discount_item_id { get; set; }
        public string individual_invoice_flag { get; set; }
    
        /// <summary>
        /// An int identifier separate from the decimal customer_id. Neither property is set from
        /// the other.
        /// </summary>
        public int customer_uid { get; set; }
        
        /// <summary>
        /// Six collections with the same element type. The class distinguishes them only by name
        /// and does not tie any of them to a particular id property, so an order added to one does
        /// not appear in the others.
        /// </summary>
        public virtual ICollection<oe_hdr> oe_hdr { get; set; }
        public virtual ICollection<oe_hdr> oe_hdr1 { get; set; }
        public virtual ICollection<oe_hdr> oe_hdr2 { get; set; }
        public virtual ICollection<oe_hdr> oe_hdr3 { get; set; }
        public virtual ICollection<oe_hdr> oe_hdr4 { get; set; }
        public virtual ICollection<oe_hdr> oe_hdr5 { get; set; }
        /// <summary>
        /// A single reference that starts as null and is not filled by the constructor. Code must
        /// check it before use, even when company_id holds a value.
        /// </summary>
        public virtual company company { get; set; }
        /// <summary>
        /// Two references of the same type. The class does not link either one to
        /// bill_to_contact_id or purchasing_contact_id; those string ids are stored separately.
        /// </summary>
        public virtual contact contact { get; set; }
        public virtual contact contact1 { get; set; }
        /// <summary>
        /// Starts as an empty HashSet from the constructor. Adding a ship_to here does not set
        /// anything on the ship_to object itself.
        /// </summary>
        public virtual ICollection<ship_to> ship_to { get; set; }
        /// <summary>
        /// Starts as null, and it is independent of the decimal currency_id.
        /// </summary>
        public virtual currency_hdr currency_hdr { get; set; }
        /// <summary>
        /// Starts as null. No id property in the class is updated when it is assigned.
        /// </summary>
        public virtual address address { get; set; }
    }
}

namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Holds one inventory item's description, measurements, pricing slots, classification and
    /// handling options, plus a link to its pick-ticket detail lines.
    /// </summary>
    public class inv_mast
    {
        /// <summary>
        /// Sets only the single collection member to an empty HashSet. Every other reference-typed
        /// property, including the strings and the byte array, starts as null.
        /// </summary>
        public inv_mast()
        {
            this.oe_pick_ticket_detail = new HashSet<oe_pick_ticket_detail>();
        }
    
        /// <summary>
        /// An int identifier next to the string item_id. The class does not require item_id to be
        /// non-null or unique.
        /// </summary>
        public int inv_mast_uid { get; set; }
        public string item_id { get; set; }
        public string item_desc { get; set; }
        public string delete_flag { get; set; }
        /// <summary>
        /// Both weights are nullable and independent. Nothing stops net_weight from being larger
        /// than weight, or either one from being negative.
        /// </summary>
        public Nullable<decimal> weight { get; set; }
        public Nullable<decimal> net_weight { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public string inactive { get; set; }
        public Nullable<decimal> cube { get; set; }
        public Nullable<System.DateTime> date_inactive { get; set; }
        public Nullable<System.DateTime> date_reactive { get; set; }
        public string catch_weight_indicator { get; set; }
        public Nullable<decimal> purchasing_weight { get; set; }
        public string class_id1 { get; set; }
        public string class_id2 { get; set; }
        public string class_id3 { get; set; }
        public string class_id4 { get; set; }
        public string class_id5 { get; set; }
        public string upc_or_ean { get; set; }
        public string upc_or_ean_id { get; set; }
        public string serialized { get; set; }
        public string product_type { get; set; }
        public string hose { get; set; }
        public string fitting { get; set; }
        public Nullable<decimal> d_length { get; set; }
        public string catalog_item { get; set; }
        public string short_code { get; set; }
        public string track_lots { get; set; }
        public string requisition { get; set; }
        /// <summary>
        /// Ten price slots declared as separate properties rather than an array. A loop over prices
        /// must read price1 through price10 by name, and must treat null (no price) differently
        /// from 0.
        /// </summary>
        public Nullable<decimal> price1 { get; set; }
        public Nullable<decimal> price2 { get; set; }
        public Nullable<decimal> price3 { get; set; }
        public Nullable<decimal> price4 { get; set; }
        public Nullable<decimal> price5 { get; set; }
        public Nullable<decimal> price6 { get; set; }
        public Nullable<decimal> price7 { get; set; }
        public Nullable<decimal> price8 { get; set; }
        public Nullable<decimal> price9 { get; set; }
        public Nullable<decimal> price10 { get; set; }
        public string default_product_group { get; set; }
        public string default_sales_discount_group { get; set; }
        public string default_purchase_disc_group { get; set; }
        public string sales_pricing_unit { get; set; }
        /// <summary>
        /// Kept apart from the string sales_pricing_unit. Changing the unit does not change this
        /// size; the purchase pair below works the same way.
        /// </summary>
        public Nullable<decimal> sales_pricing_unit_size { get; set; }
        public string purchase_pricing_unit { get; set; }
        public Nullable<decimal> purchase_pricing_unit_size { get; set; }
        public string extended_desc { get; set; }
        public string commission_class_id { get; set; }
        public string other_charge_item { get; set; }
        public string invoice_type { get; set; }
        public string pick_ticket_type { get; set; }
        public string default_selling_unit { get; set; }
        public string update_via_pricing_service { get; set; }
        public string default_purchasing_unit { get; set; }
        public Nullable<decimal> hi { get; set; }
        public Nullable<decimal> ti { get; set; }
        public string convert_quantities { get; set; }
        public string haz_mat_flag { get; set; }
        public Nullable<decimal> class_code { get; set; }
        /// <summary>
        /// A non-nullable decimal, so an unset value reads as 0. service_terms_discount_pct below
        /// is the same type and defaults the same way.
        /// </summary>
        public decimal item_terms_discount_pct { get; set; }
        public Nullable<int> tpcx_status { get; set; }
        public string default_transfer_unit { get; set; }
        public string keywords { get; set; }
        /// <summary>
        /// A byte array property stores the reference it is given and does not copy it. Changes
        /// made later to the caller's array show up through this property.
        /// </summary>
        public byte[] fulltext_timestamp { get; set; }
        public string vendor_consigned { get; set; }
        public string created_by { get; set; }
        public string disposition { get; set; }
        public Nullable<int> source_type_cd { get; set; }
        public string use_tags_flag { get; set; }
        public string base_unit { get; set; }
        public Nullable<int> tag_hold_class_uid { get; set; }
        public string shippable_unit_flag { get; set; }
        public string auto_allocation_flag { get; set; }
        public string parker_product_cd { get; set; }
        public string parker_division_cd { get; set; }
        public string iva_taxable_flag { get; set; }
        public string restricted_flag { get; set; }
        /// <summary>
        /// Nullable here but non-nullable on customer. In C#, customer.currency_id ==
        /// item.currency_id is false when the item's value is null, even if the customer's value is
        /// 0.
        /// </summary>
        public Nullable<decimal> currency_id { get; set; }
        public decimal service_terms_discount_pct { get; set; }
        public string service_commission_class_id { get; set; }
        public string override_specific_costing { get; set; }
        public string sold_outside_us_flag { get; set; }
        public string configurable_flag { get; set; }
        public string commodity_code { get; set; }
        public Nullable<System.DateTime> last_pricing_service_date { get; set; }
        public Nullable<int> default_price_family_uid { get; set; }
        public string spa_item_flag { get; set; }
        public string unspsc_code { get; set; }
        public string dci_code { get; set; }
        public string epa_cert_req_flag { get; set; }
        public string aia_enabled_flag { get; set; }
        public Nullable<decimal> aia_remnant_qty { get; set; }
        public string avail_for_sch_delivery_flag { get; set; }
        public Nullable<int> item_type_cd { get; set; }
        public Nullable<int> cust_parent_inv_mast_uid { get; set; }
        public Nullable<int> manufacturer_program_type_uid { get; set; }
        public Nullable<decimal> manufacturer_program_type_pct { get; set; }
        /// <summary>
        /// Three nullable dimensions, kept separately from d_length and cube. cube is not worked
        /// out from length, width and height, and nothing keeps the values consistent.
        /// </summary>
        public Nullable<decimal> length { get; set; }
        public Nullable<decimal> width { get; set; }
        public Nullable<decimal> height { get; set; }
        public string use_revisions_flag { get; set; }
        public string use_oc_tax_rules_flag { get; set; }
        public string tally_flag { get; set; }
        public string oc_print_on_pick_ticket_flag { get; set; }
        public string oc_print_on_invoice_flag { get; set; }
        public string single_use_or_reusable { get; set; }
        public string unitconv_override_oe_flag { get; set; }
        public string unitconv_override_purc_flag { get; set; }
        public string item_sales_tax_class { get; set; }
        public string lifo_pool_item_class { get; set; }
        public string country_of_origin_req_flag { get; set; }
        public Nullable<int> nmfc_hdr_uid { get; set; }
        public string catch_lot_weight_flag { get; set; }
        public Nullable<int> ucc128_pack_type_cd { get; set; }
        public Nullable<int> ucc128_standard_pack_size { get; set; }
        public string redemption_item_flag { get; set; }
        public Nullable<decimal> redemption_value { get; set; }
        public string bo_fill_canadian_purchase_flag { get; set; }
        public string country_of_origin_code { get; set; }
        public string apply_state_fuel_surcharge_flag { get; set; }
        public string type_of_sale { get; set; }
        public Nullable<decimal> commission_cost_multiplier { get; set; }
        public Nullable<int> item_label_type_cd { get; set; }
        public string drum_pickup_flag { get; set; }
        public string item_notes { get; set; }
        public string retail_accessories { get; set; }
        public string hazmat_ormd_flag { get; set; }
        public Nullable<int> hazmat_ormd_qty { get; set; }
        public string functional_class { get; set; }
        public Nullable<int> sales_set_quantity { get; set; }
        public string suppress_from_web_flag { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt; stock counts, so a missing count (null) is kept apart from 0.
        /// Nothing stops a negative count.
        /// </summary>
        public Nullable<int> vndr_stock { get; set; }
        public Nullable<int> ptlx_stock { get; set; }
        public Nullable<int> pf_stock { get; set; }
        public string round_prices { get; set; }
        public string pumpoff_item { get; set; }
        public string pumpoff_uom { get; set; }
        public string conoco_division_class_id { get; set; }
        public string buy_get_class { get; set; }
        /// <summary>
        /// Kept separately from inactive, date_inactive and date_reactive. Setting a discontinued
        /// date does not change those properties.
        /// </summary>
        public Nullable<System.DateTime> discontinued_date { get; set; }
        public string label_group_item_flag { get; set; }
        public string cylinder_item_flag { get; set; }
        public string core_item_flag { get; set; }
        public string generic_item_desc { get; set; }
        public string allow_custom_desc_flag { get; set; }
        public string manufacturer_name { get; set; }
        public string brand_name { get; set; }
        public string part_number { get; set; }
        public string do_not_auto_allocate_desc { get; set; }
        public string exclude_order_level_discount_flag { get; set; }
        public string sample_item_flag { get; set; }
        public Nullable<int> sample_inv_mast_uid { get; set; }
        public string core_parent_item_id { get; set; }
        public Nullable<int> attribute_group_uid { get; set; }
        public string partner_program_labor_item_flag { get; set; }
    
        /// <summary>
        /// Starts as an empty HashSet. Adding a detail here does not set any property on the detail
        /// object itself.
        /// </summary>
        public virtual ICollection<oe_pick_ticket_detail> oe_pick_ticket_detail { get; set; }
    }
}

namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// A small record with a string id, a description and audit fields. It has no constructor of
    /// its own and no navigation members, so strings start as null and the dates start at
    /// default(DateTime).
    /// </summary>
    public class notepad_class
    {
        public string notepad_class_id { get; set; }
        public string notepad_class_desc { get; set; }
        public string delete_flag { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        public string created_by { get; set; }
    }
}

namespace EvlaVia.Prinetra.Library.Entities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Stores one area value for a decimal note_id, together with the same audit fields. It has no
    /// links to other types.
    /// </summary>
    public class note_area
    {
        public decimal note_id { get; set; }
        public string area { get; set; }
        public string delete_flag { get; set; }
        public System.DateTime date_created { get; set; }
        public System.DateTime date_last_modified { get; set; }
        public string last_maintained_by { get; set; }
        /// <summary>
        /// The explicit constructor has an empty body, so it acts the same as the default one.
        /// note_id is 0, strings are null and dates are default(DateTime) until they are assigned.
        /// </summary>
        public note_area()
        {
        }
    }
}
