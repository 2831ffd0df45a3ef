  /*
   * Holds one order header as a plain data object: scalar properties for the order, its ship-to
   * address, dates, money amounts and many string flags, plus references to related customer and
   * currency_line objects and collections of pick tickets, lines, salesrep splits and notepad
   * entries. The constructor is the only behaviour, and it only makes the four child collections
   * empty. Nothing in the class keeps the scalar id fields and the navigation references in step,
   * so code that loads or saves an instance must set both consistently. The notepad and salesrep
   * classes point back here through their own oe_hdr reference.
   */
  using System;
  using System.Collections.Generic;

  namespace EvlaVia.Prinetra.Library.Entities
  {
  public class oe_hdr
  {
      /// <summary>
      /// Each of the four child collections starts as an empty HashSet, so a freshly built header
      /// has no null collection and callers can Add to oe_line or the others without a null check;
      /// the customer and currency_line references stay null until assigned.
      /// </summary>
      public oe_hdr()
      {
          this.oe_pick_ticket = new HashSet<oe_pick_ticket>();
          this.oe_line = new HashSet<oe_line>();
          // HashSet compares elements with their Equals and GetHashCode, and oe_hdr_salesrep and
          // oe_hdr_notepad declare no overrides, so adding the same instance twice keeps one copy
          // while two separate instances with identical field values are both kept.
          this.oe_hdr_salesrep = new HashSet<oe_hdr_salesrep>();
          this.oe_hdr_notepad = new HashSet<oe_hdr_notepad>();
      }
      
      /// <summary>
      /// order_no is a string, the same type as order_no on oe_hdr_notepad and order_number on
      /// oe_hdr_salesrep; the class does not require it, so a new instance holds null here until
      /// assigned.
      /// </summary>
      public string order_no { get; set; }
      /// <summary>
      /// customer_id is a non-nullable decimal, so an unset value reads as 0 rather than null,
      /// unlike nullable decimal ids such as location_id, carrier_id and bill_to_id further down.
      /// </summary>
      public decimal customer_id { get; set; }
      public Nullable<System.DateTime> order_date { get; set; }
      public string ship2_name { get; set; }
      public string ship2_add1 { get; set; }
      public string ship2_add2 { get; set; }
      public string ship2_city { get; set; }
      public string ship2_state { get; set; }
      public string ship2_zip { get; set; }
      public string ship2_country { get; set; }
      public Nullable<System.DateTime> requested_date { get; set; }
      public string po_no { get; set; }
      public string terms { get; set; }
      public string ship_to_phone { get; set; }
      /// <summary>
      /// Yes/no style settings such as delete_flag, completed and cod_flag are strings, not bool;
      /// the class does not limit them to any set of values, so readers must cope with null, empty
      /// or unexpected text.
      /// </summary>
      public string delete_flag { get; set; }
      public string completed { get; set; }
      public string company_id { get; set; }
      /// <summary>
      /// date_created and date_last_modified are non-nullable DateTime, so on a new instance they
      /// hold DateTime.MinValue until set; nothing here updates date_last_modified when other
      /// properties change.
      /// </summary>
      public System.DateTime date_created { get; set; }
      public System.DateTime date_last_modified { get; set; }
      public string last_maintained_by { get; set; }
      public string cod_flag { get; set; }
      /// <summary>
      /// gross_margin is nullable and separate from profit_percent; neither is computed from the
      /// lines in this class, so both reflect only what was last assigned.
      /// </summary>
      public Nullable<decimal> gross_margin { get; set; }
      public string projected_order { get; set; }
      public string po_no_append { get; set; }
      public Nullable<decimal> location_id { get; set; }
      public Nullable<decimal> carrier_id { get; set; }
      public Nullable<decimal> address_id { get; set; }
      public string contact_id { get; set; }
      public Nullable<decimal> corp_address_id { get; set; }
      public string handling_charge_req_flag { get; set; }
      public string payment_method { get; set; }
      public string fob_flag { get; set; }
      public string class_1id { get; set; }
      public string class_2id { get; set; }
      public string class_3id { get; set; }
      public string class_4id { get; set; }
      public string class_5id { get; set; }
      public string rma_flag { get; set; }
      public string taker { get; set; }
      public string job_name { get; set; }
      public string third_party_billing_flag { get; set; }
      public string approved { get; set; }
      public Nullable<decimal> source_location_id { get; set; }
      public string packing_basis { get; set; }
      public string delivery_instructions { get; set; }
      public string pick_ticket_type { get; set; }
      public Nullable<decimal> requested_downpayment { get; set; }
      public string downpayment_invoiced { get; set; }
      public string cancel_flag { get; set; }
      public string will_call { get; set; }
      public string front_counter { get; set; }
      public string validation_status { get; set; }
      /// <summary>
      /// oe_hdr_uid is a plain int with no generation logic here, so a new instance carries 0 until
      /// a value is assigned.
      /// </summary>
      public int oe_hdr_uid { get; set; }
      public string source_id { get; set; }
      public int source_code_no { get; set; }
      public Nullable<int> credit_card_hold { get; set; }
      public Nullable<int> freight_code_uid { get; set; }
      /// <summary>
      /// freight_out is a non-nullable decimal defaulting to 0, while quoted_freight_out,
      /// freight_out_estimate and freight_charge_estimate are nullable, so a 0 here cannot be told
      /// apart from an amount that was never set.
      /// </summary>
      public decimal freight_out { get; set; }
      public Nullable<int> shipping_route_uid { get; set; }
      public int invoice_batch_uid { get; set; }
      public string exclude_rebates { get; set; }
      public string capture_usage_default { get; set; }
      public Nullable<int> job_price_hdr_uid { get; set; }
      public string front_counter_rma { get; set; }
      public string ship2_email_address { get; set; }
      public Nullable<int> order_type { get; set; }
      public string taxable { get; set; }
      public decimal profit_percent { get; set; }
      public int order_cost_basis { get; set; }
      /// <summary>
      /// currency_line_uid and the currency_line reference are independent auto-properties;
      /// assigning one leaves the other unchanged.
      /// </summary>
      public Nullable<int> currency_line_uid { get; set; }
      public Nullable<int> invoice_exch_rate_source_cd { get; set; }
      public Nullable<System.DateTime> rma_expiration_date { get; set; }
      public string created_by { get; set; }
      public string invoice_no { get; set; }
      public string bill_to_contact_id { get; set; }
      public Nullable<System.DateTime> tag_hold_cancel_date { get; set; }
      public Nullable<int> cost_center_tracking_option { get; set; }
      public string skip_profit_exception_check { get; set; }
      public string cons_backorder_processing_flag { get; set; }
      /// <summary>
      /// restock_fee_percentage and downpayment_percentage have no range check, so negative values
      /// or values of any size are stored exactly as given.
      /// </summary>
      public Nullable<decimal> restock_fee_percentage { get; set; }
      public Nullable<System.DateTime> date_order_completed { get; set; }
      public string validated_via_open_orders_flag { get; set; }
      public Nullable<System.DateTime> expected_completion_date { get; set; }
      public string job_control_flag { get; set; }
      public string apply_builder_allowance_flag { get; set; }
      public string merchandise_credit_flag { get; set; }
      public string req_pymt_upon_release_flag { get; set; }
      public Nullable<System.DateTime> pm_date { get; set; }
      public Nullable<decimal> downpayment_percentage { get; set; }
      public Nullable<System.DateTime> acknowledgement_date { get; set; }
      public Nullable<int> product_group_cost_basis { get; set; }
      public Nullable<System.DateTime> original_promise_date { get; set; }
      public Nullable<System.DateTime> promise_date { get; set; }
      public Nullable<int> landed_cost_included_cd { get; set; }
      public Nullable<System.DateTime> requested_ship_date { get; set; }
      public string prepaid_invoice_flag { get; set; }
      public string web_reference_no { get; set; }
      public string exported_flag { get; set; }
      public string ups_code { get; set; }
      public Nullable<int> default_pricing_cd { get; set; }
      public Nullable<System.DateTime> expedite_date { get; set; }
      public string environmental_fee_flag { get; set; }
      public string admin_fee_flag { get; set; }
      public string promise_date_extended_desc { get; set; }
      public Nullable<System.DateTime> promise_date_edited_date { get; set; }
      public Nullable<int> order_disc_type { get; set; }
      public Nullable<decimal> order_disc_factor { get; set; }
      public string order_ack_printed_flag { get; set; }
      public Nullable<int> packing_list_sent_flag { get; set; }
      public Nullable<int> rma_delivery_list_status { get; set; }
      public Nullable<int> strategic_library_uid { get; set; }
      public Nullable<int> strategic_library_original_uid { get; set; }
      public Nullable<int> freight_charge_by_mile_hdr_uid { get; set; }
      public Nullable<decimal> freight_mileage_amt { get; set; }
      public string supplier_order_no { get; set; }
      public string supplier_release_no { get; set; }
      public Nullable<System.DateTime> routed_eta_date { get; set; }
      public Nullable<System.DateTime> route_override_date { get; set; }
      public Nullable<System.DateTime> order_open_start_date { get; set; }
      public string send_partial_order_flag { get; set; }
      public string supplier_status { get; set; }
      public Nullable<int> order_priority_uid { get; set; }
      public Nullable<decimal> b2b_ups_freight_amount { get; set; }
      public Nullable<System.DateTime> user_defined_date { get; set; }
      public string blind_addressing_flag { get; set; }
      public string replace_company_name_flag { get; set; }
      public string use_vendor_item_terms_flag { get; set; }
      public Nullable<decimal> first_packing_list_no { get; set; }
      public Nullable<int> sales_market_group_uid { get; set; }
      public string ship_confirmed_flag { get; set; }
      public string price_confirmed_flag { get; set; }
      public Nullable<decimal> quoted_freight_out { get; set; }
      public Nullable<int> geocom_append { get; set; }
      public string apply_fuel_surcharge_flag { get; set; }
      public Nullable<int> service_order_priority_uid { get; set; }
      public string exclude_from_credit_limit_flag { get; set; }
      public string override_freight_code_flag { get; set; }
      public string packing_list_filename { get; set; }
      public string placed_by_name { get; set; }
      public string override_min_order_charge_flag { get; set; }
      public string approved_for_ar_flag { get; set; }
      public Nullable<System.DateTime> second_route_override_date { get; set; }
      public string subject { get; set; }
      public Nullable<int> service_plan_uid { get; set; }
      public string central_fax_number { get; set; }
      public string url { get; set; }
      public string original_packing_basis { get; set; }
      public string freight_out_edited_flag { get; set; }
      public string override_contact_email_flag { get; set; }
      public string override_email_address { get; set; }
      public string print_prices_on_packinglist { get; set; }
      public string import_source { get; set; }
      public Nullable<int> web_shopper_id { get; set; }
      public string web_shopper_email { get; set; }
      public string quote_locked_flag { get; set; }
      public string recalc_scheduled_ds_price { get; set; }
      public string order_type_cust { get; set; }
      public string engineer_id { get; set; }
      public Nullable<int> carrier_contract_hdr_uid { get; set; }
      public string order_ack_print_prices_flag { get; set; }
      public Nullable<System.DateTime> document_capture_date { get; set; }
      public Nullable<decimal> freight_out_estimate { get; set; }
      public Nullable<decimal> freight_charge_estimate { get; set; }
      public Nullable<decimal> limit_max_shipments_per_order { get; set; }
      public Nullable<int> reason_credit_memo_code_uid { get; set; }
      public Nullable<int> source_credit_memo_code_uid { get; set; }
      public string net_billing_flag { get; set; }
      public string net_billing_edited { get; set; }
      public string sched_order_disc_flag { get; set; }
      public string will_call_disc_flag { get; set; }
      public string single_order_disc_flag { get; set; }
      public string volume_disc_flag { get; set; }
      public string service_invoice_no { get; set; }
      public string ship2_add3 { get; set; }
      /// <summary>
      /// bill_to_id and the architect, builder, contractor, designer and homeowner ids are nullable
      /// decimals, so null marks absence for them, whereas customer_id cannot be null.
      /// </summary>
      public Nullable<decimal> bill_to_id { get; set; }
      public string electronic_order_flag { get; set; }
      public string cod_without_remittance_flag { get; set; }
      public string so_total_parts_price_on_invoice { get; set; }
      public string so_total_labor_price_on_invoice { get; set; }
      public string inquiry_flag { get; set; }
      public string hold_invoice_flag { get; set; }
      public string do_not_export_to_pts_flag { get; set; }
      public string generic_desc_on_packinglist_flag { get; set; }
      public string generic_desc_on_invoice_ack_flag { get; set; }
      public string will_call_notification_flag { get; set; }
      public Nullable<System.DateTime> prebilling_date { get; set; }
      public string blind_ship_flag { get; set; }
      public Nullable<decimal> architect_id { get; set; }
      public Nullable<decimal> builder_id { get; set; }
      public Nullable<decimal> contractor_id { get; set; }
      public Nullable<decimal> designer_id { get; set; }
      public Nullable<decimal> homeowner_id { get; set; }
      public Nullable<int> quote_type { get; set; }
      public string pts_label_print_flag { get; set; }
      public string discount_item_id { get; set; }
      public Nullable<decimal> customer_disc_pct { get; set; }
      public string consolidate_per_order_flag { get; set; }
      public Nullable<int> dflt_ups_ship_via_code { get; set; }
      public Nullable<int> dflt_fedex_service_type_uid { get; set; }
      public string invoice_only_flag { get; set; }
      
      /// <summary>
      /// The collection setters are public, so a caller can replace the HashSet made by the
      /// constructor with another ICollection or with null; after a null assignment, calling Add on
      /// that property throws NullReferenceException.
      /// </summary>
      public virtual ICollection<oe_pick_ticket> oe_pick_ticket { get; set; }
      public virtual ICollection<oe_line> oe_line { get; set; }
      /// <summary>
      /// Six separate customer references, customer through customer5, sit alongside several
      /// decimal id fields; which id each reference corresponds to is not expressed in this class,
      /// and each is null until assigned.
      /// </summary>
      public virtual customer customer { get; set; }
      public virtual customer customer1 { get; set; }
      public virtual customer customer2 { get; set; }
      public virtual customer customer3 { get; set; }
      public virtual customer customer4 { get; set; }
      public virtual customer customer5 { get; set; }
      public virtual ICollection<oe_hdr_salesrep> oe_hdr_salesrep { get; set; }
      public virtual ICollection<oe_hdr_notepad> oe_hdr_notepad { get; set; }
      /// <summary>
      /// The navigation members are declared virtual, so a subclass can override how they are read
      /// and written.
      /// </summary>
      public virtual currency_line currency_line { get; set; }
  }
  }
