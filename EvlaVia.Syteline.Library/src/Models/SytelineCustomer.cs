/*
 * Describes one customer row for two table layouts: the version-nine table attribute names
 * customer_mst and the version-eight attribute names customer. A mapped property carries either
 * CommonColumn or VersionNineColumn. Either attribute may set a key flag, a string Length, and a
 * Name override for columns whose names contain '##', which a C# identifier cannot hold.
 * Value-type properties declared without ? default to 0 or their type's default, while the
 * nullable forms can hold null.
 */
using System;
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("customer_mst")]
    [VersionEightTable("customer")]
    public class SytelineCustomer
    {
        /// <summary>
        /// The key is site_ref, cust_num and cust_seq, the same three properties with the same
        /// lengths of 8 and 7 as the key of SytelineCustAddr. Only site_ref is tagged
        /// VersionNineColumn.
        /// </summary>
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }
        [CommonColumn(IsPrimaryKey = true, Length = 7)]
        public string cust_num { get; set; }
        [CommonColumn(IsPrimaryKey = true)]
        public int cust_seq { get; set; }
        /// <summary>
        /// Name maps each numbered slot to its column: contact__1 reads and writes contact##1,
        /// because '#' is not legal in a C# identifier, so '##' becomes '__' in the property name.
        /// The same pattern repeats for the phone slots and for the revision_day and pay_day time
        /// columns below.
        /// </summary>
        [CommonColumn(Length = 30, Name = "contact##1")]
        public string contact__1 { get; set; }
        [CommonColumn(Length = 30, Name = "contact##2")]
        public string contact__2 { get; set; }
        [CommonColumn(Length = 30, Name = "contact##3")]
        public string contact__3 { get; set; }

        /// <summary>
        /// Phone slots allow 25 characters, five fewer than the 30 for the contact slots. Slot n of
        /// each group carries the suffix ##n in Name.
        /// </summary>
        [CommonColumn(Length = 25, Name = "phone##1")]
        public string phone__1 { get; set; }
        [CommonColumn(Length = 25, Name = "phone##2")]
        public string phone__2 { get; set; }
        [CommonColumn(Length = 25, Name = "phone##3")]
        public string phone__3 { get; set; }

        /// <summary>
        /// These code columns have short lengths, from 1 character for state_cycle up to 8 for
        /// slsman. For string properties, Length is the only size the model records.
        /// </summary>
        [CommonColumn(Length = 6)]
        public string cust_type { get; set; }
        [CommonColumn(Length = 3)]
        public string terms_code { get; set; }
        [CommonColumn(Length = 4)]
        public string ship_code { get; set; }
        [CommonColumn(Length = 8)]
        public string slsman { get; set; }
        [CommonColumn(Length = 1)]
        public string state_cycle { get; set; }
        /// <summary>
        /// Numeric and date properties in this block give no Length and use nullable types. They
        /// can therefore hold null where a plain byte or DateTime would default to 0 or
        /// DateTime.MinValue.
        /// </summary>
        [CommonColumn]
        public byte? fin_chg { get; set; }
        [CommonColumn]
        public DateTime? last_inv { get; set; }
        [CommonColumn]
        public DateTime? last_paid { get; set; }
        /// <summary>
        /// Sales and discount totals come in year-to-date and last-year pairs, plus sales_ptd. All
        /// are decimal?.
        /// </summary>
        [CommonColumn]
        public decimal? sales_ytd { get; set; }
        [CommonColumn]
        public decimal? sales_lst_yr { get; set; }
        [CommonColumn]
        public decimal? disc_ytd { get; set; }
        [CommonColumn]
        public decimal? disc_lst_yr { get; set; }
        [CommonColumn]
        public DateTime? last_fin_chg { get; set; }
        [CommonColumn]
        public decimal? sales_ptd { get; set; }
        [CommonColumn]
        public DateTime? calc_date { get; set; }
        /// <summary>
        /// The outstanding-balance statistics mix widths. num_periods, avg_days_os and last_days_os
        /// are short?, while num_invoices, hist_days_os and larg_days_os are int?. A day count of
        /// 40,000, for example, fits only the int ones, since short stops at 32,767.
        /// </summary>
        [CommonColumn]
        public short? num_periods { get; set; }
        [CommonColumn]
        public short? avg_days_os { get; set; }
        [CommonColumn]
        public int? num_invoices { get; set; }
        [CommonColumn]
        public int? hist_days_os { get; set; }
        [CommonColumn]
        public int? larg_days_os { get; set; }
        [CommonColumn]
        public short? last_days_os { get; set; }
        [CommonColumn]
        public decimal? avg_bal_os { get; set; }
        [CommonColumn]
        public decimal? large_bal_os { get; set; }
        [CommonColumn]
        public decimal? last_bal_os { get; set; }
        [CommonColumn(Length = 4)]
        public string whse { get; set; }
        /// <summary>
        /// Generic slots follow: charfld1 to charfld3 as strings of up to 20 characters, decifld1
        /// to decifld3 as decimals, then a single byte logifld and a single datefld.
        /// </summary>
        [CommonColumn(Length = 20)]
        public string charfld1 { get; set; }
        [CommonColumn(Length = 20)]
        public string charfld2 { get; set; }
        [CommonColumn(Length = 20)]
        public string charfld3 { get; set; }
        [CommonColumn]
        public decimal? decifld1 { get; set; }
        [CommonColumn]
        public decimal? decifld2 { get; set; }
        [CommonColumn]
        public decimal? decifld3 { get; set; }
        [CommonColumn]
        public byte? logifld { get; set; }
        [CommonColumn]
        public DateTime? datefld { get; set; }
        /// <summary>
        /// tax_reg_num1 and tax_reg_num2 each allow 25 characters. bank_code sits between them with
        /// a 3-character limit, the same as cust_bank further down.
        /// </summary>
        [CommonColumn(Length = 25)]
        public string tax_reg_num1 { get; set; }
        [CommonColumn(Length = 3)]
        public string bank_code { get; set; }
        [CommonColumn(Length = 25)]
        public string tax_reg_num2 { get; set; }
        [CommonColumn(Length = 1)]
        public string pay_type { get; set; }
        [CommonColumn]
        public byte? edi_cust { get; set; }
        [CommonColumn(Length = 3)]
        public string branch_id { get; set; }
        [CommonColumn(Length = 2)]
        public string trans_nat { get; set; }
        [CommonColumn(Length = 4)]
        public string delterm { get; set; }
        [CommonColumn(Length = 1)]
        public string process_ind { get; set; }
        [CommonColumn]
        public byte? use_exch_rate { get; set; }
        [CommonColumn(Length = 6)]
        public string tax_code1 { get; set; }
        [CommonColumn(Length = 6)]
        public string tax_code2 { get; set; }
        [CommonColumn(Length = 3)]
        public string pricecode { get; set; }
        public byte? ship_early { get; set; }
        public byte? ship_partial { get; set; }
        [CommonColumn(Length = 3)]
        public string lang_code { get; set; }
        [CommonColumn(Length = 6)]
        public string end_user_type { get; set; }
        [CommonColumn(Length = 8)]
        public string ship_site { get; set; }
        [CommonColumn]
        public byte? lcr_reqd { get; set; }
        [CommonColumn(Length = 3)]
        public string cust_bank { get; set; }
        [CommonColumn]
        public byte? draft_print_flag { get; set; }
        [CommonColumn]
        public byte? rcv_internal_email { get; set; }
        /// <summary>
        /// customer_email_addr allows 60 characters, the largest Length among this class's
        /// CommonColumn strings.
        /// </summary>
        [CommonColumn(Length = 60)]
        public string customer_email_addr { get; set; }
        [CommonColumn]
        public byte? send_customer_email { get; set; }
        [CommonColumn]
        public byte? aps_pull_up { get; set; }
        [CommonColumn(Length = 1)]
        public string do_invoice { get; set; }
        [CommonColumn]
        public byte? consolidate { get; set; }
        [CommonColumn(Length = 1)]
        public string inv_freq { get; set; }
        [CommonColumn]
        public byte? summarize { get; set; }
        /// <summary>
        /// NoteExistsFlag is a plain byte, unlike the byte? properties above, so a new instance
        /// holds 0 rather than null until it is set.
        /// </summary>
        [CommonColumn]
        public byte NoteExistsFlag { get; set; }
        public DateTime RecordDate { get; set; }
        public Guid RowPointer { get; set; }
        [CommonColumn]
        public byte? einvoice { get; set; }
        [CommonColumn]
        public decimal? order_bal { get; set; }
        [CommonColumn]
        public decimal? posted_bal { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// crm_guid is nullable, so an unset instance holds null rather than Guid.Empty.
        /// </summary>
        [CommonColumn]
        public Guid? crm_guid { get; set; }
        /// <summary>
        /// InWorkflow, print_pack_inv and one_pack_inv are plain bytes and, like NoteExistsFlag,
        /// default to 0.
        /// </summary>
        [CommonColumn]
        public byte InWorkflow { get; set; }
        [CommonColumn]
        public byte print_pack_inv { get; set; }
        [CommonColumn]
        public byte one_pack_inv { get; set; }
        [CommonColumn(Length = 15)]
        public string inv_category { get; set; }
        [CommonColumn]
        public byte? include_tax_in_price { get; set; }
        [CommonColumn(Length = 2)]
        public string trans_nat_2 { get; set; }
        [CommonColumn]
        public byte? use_revision_pay_days { get; set; }
        [CommonColumn]
        public byte? revision_day { get; set; }
        /// <summary>
        /// Revision and pay day windows each have two start and two end slots, mapped through Name;
        /// for example, revision_day_end_time__2 maps to revision_day_end_time##2.
        /// </summary>
        [CommonColumn(Name = "revision_day_start_time##1")]
        public DateTime? revision_day_start_time__1 { get; set; }
        [CommonColumn(Name = "revision_day_start_time##2")]
        public DateTime? revision_day_start_time__2 { get; set; }
        [CommonColumn(Name = "revision_day_end_time##1")]
        public DateTime? revision_day_end_time__1 { get; set; }
        [CommonColumn(Name = "revision_day_end_time##2")]
        public DateTime? revision_day_end_time__2 { get; set; }
        public byte? pay_day { get; set; }
        [CommonColumn(Name = "pay_day_start_time##1")]
        public DateTime? pay_day_start_time__1 { get; set; }
        [CommonColumn(Name = "pay_day_start_time##2")]
        public DateTime? pay_day_start_time__2 { get; set; }
        [CommonColumn(Name = "pay_day_end_time##1")]
        public DateTime? pay_day_end_time__1 { get; set; }
        [CommonColumn(Name = "pay_day_end_time##2")]
        public DateTime? pay_day_end_time__2 { get; set; }
        [CommonColumn(Length = 1)]
        public string export_type { get; set; }
        /// <summary>
        /// These three list and integration properties are plain bytes.
        /// </summary>
        [CommonColumn]
        public byte active_for_data_integration { get; set; }
        [CommonColumn]
        public byte show_in_ship_to_drop_down_list { get; set; }
        [CommonColumn]
        public byte show_in_drop_down_list { get; set; }
        [CommonColumn(Length = 4)]
        public string sic_code { get; set; }
        [CommonColumn]
        public int? number_of_employees { get; set; }
        [CommonColumn]
        public decimal? company_revenue { get; set; }
        [CommonColumn(Length = 8)]
        public string territory_code { get; set; }
        [CommonColumn(Length = 7)]
        public string sales_team_id { get; set; }
        /// <summary>
        /// Shipping tolerances pair day counts, typed short?, with quantity limits, typed decimal?.
        /// The before and after windows and the over and under quantities are separate columns.
        /// </summary>
        [CommonColumn]
        public short? days_shipped_before_due_date_tolerance { get; set; }
        [CommonColumn]
        public short? days_shipped_after_due_date_tolerance { get; set; }
        [CommonColumn]
        public decimal? shipped_over_ordered_qty_tolerance { get; set; }
        [CommonColumn]
        public decimal? shipped_under_ordered_qty_tolerance { get; set; }
        /// <summary>
        /// default_ship_to is a plain int, so an instance that is never assigned reports 0.
        /// </summary>
        [CommonColumn]
        public int default_ship_to { get; set; }
        /// <summary>
        /// From here to the end, properties are tagged VersionNineColumn, except
        /// include_orders_in_tax_rpt and constructive_sale_price_pct, which use CommonColumn.
        /// </summary>
        [VersionNineColumn(Length = 8)]
        public string reseller_slsman { get; set; }
        [VersionNineColumn]
        public byte shipment_approval_required { get; set; }
        [VersionNineColumn]
        public byte ship_hold { get; set; }
        [VersionNineColumn(Length = 30)]
        public string ship_method_group { get; set; }
        /// <summary>
        /// The JP_ and AU_ prefixed method columns each hold a single character.
        /// </summary>
        [VersionNineColumn(Length = 1)]
        public string JP_consumption_tax_round_method { get; set; }
        [VersionNineColumn(Length = 1)]
        public string JP_consumption_tax_header_line_method { get; set; }
        [VersionNineColumn(Length = 20)]
        public string vrtx_geocode { get; set; }
        [CommonColumn]
        public byte include_orders_in_tax_rpt { get; set; }
        [CommonColumn]
        public decimal? constructive_sale_price_pct { get; set; }
        [VersionNineColumn]
        public DateTime? tax_reg_num1_exp_date { get; set; }
        [VersionNineColumn]
        public byte JP_inv_batch_cutoff_day { get; set; }
        [VersionNineColumn(Length = 20)]
        public string bank_acct_no { get; set; }
        [VersionNineColumn(Length = 34)]
        public string international_bank_account { get; set; }
        [VersionNineColumn(Length = 32)]
        public string account_name { get; set; }
        /// <summary>
        /// picture is a byte[] with no Length, so the model sets no size limit for it, and it is
        /// null until assigned.
        /// </summary>
        [VersionNineColumn]
        public byte[] picture { get; set; }
        /// <summary>
        /// The SEPA group holds a 40-character mandate reference, three nullable dates and two
        /// plain byte properties.
        /// </summary>
        [VersionNineColumn(Length = 40)]
        public string sepa_mandate_ref { get; set; }
        [VersionNineColumn]
        public DateTime? sepa_mandate_creation_date { get; set; }
        [VersionNineColumn]
        public DateTime? sepa_mandate_expiration_date { get; set; }
        [VersionNineColumn]
        public DateTime? sepa_mandate_last_used_date { get; set; }
        [VersionNineColumn]
        public byte sepa_core_direct_debit { get; set; }
        [VersionNineColumn]
        public byte sepa_one_off_mandate { get; set; }
        [VersionNineColumn(Length = 20)]
        public string catalog_id { get; set; }
        [VersionNineColumn(Length = 1)]
        public string AU_contract_price_method { get; set; }
        [VersionNineColumn(Length = 1)]
        public string AU_price_by { get; set; }
        /// <summary>
        /// bank_authority_party_id allows 35 characters, one more than the 34 allowed for
        /// international_bank_account.
        /// </summary>
        [VersionNineColumn(Length = 35)]
        public string bank_authority_party_id { get; set; }
    }
}
