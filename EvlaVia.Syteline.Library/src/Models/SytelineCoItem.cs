/*
 * Describes one customer order line row across two schema versions using attributes alone: version
 * eight maps it to coitem and version nine to coitem_mst. The key is co_num, co_line and
 * co_release, with site_ref as an extra key column only under version nine. Most properties carry
 * a common column attribute. A few declare version-specific lengths, some exist only for version
 * nine or only for version eight, and some carry no attribute at all. Quantities, costs and prices
 * are mostly non-nullable decimals, while optional references, dates and tolerances are nullable.
 */
using System;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    /// <summary>
    /// The two versions name different tables here, unlike the bill-of-lading classes, which use
    /// the same table name in both.
    /// </summary>
    [VersionNineTable("coitem_mst", false)]
    [VersionEightTable("coitem", false)]
    public class SytelineCoItem
    {
        /// <summary>
        /// Key column for version nine only, up to 8 characters, as in the bill-of-lading classes.
        /// </summary>
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string co_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true)]
        public short co_line { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true)]
        public short co_release { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string item { get; set; }
        /// <summary>
        /// These quantities are plain decimal, so the property cannot hold null and defaults to 0.
        /// This lets ordered, ready, shipped and packed amounts be compared without null checks.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_ordered { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_ready { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_shipped { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_packed { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal disc { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cost { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal price { get; set; }
        /// <summary>
        /// ref_type is one character and groups with ref_num, ref_line_suf and ref_release; the
        /// last two are short? and may be null.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 1)]
        public string ref_type { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 10)]
        public string ref_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public short? ref_line_suf { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public short? ref_release { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? due_date { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? ship_date { get; set; }
        /// <summary>
        /// This flag is a non-nullable byte that defaults to 0, unlike the nullable byte flags such
        /// as packed and bol further down.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte reprice { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string cust_item { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_invoiced { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_returned { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cgs_total { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 40)]
        public string feat_str { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 1)]
        public string stat { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 7)]
        public string cust_num { get; set; }
        /// <summary>
        /// cust_seq is int?, while the line numbers above are short, so its range reaches
        /// 2147483647.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public int? cust_seq { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? prg_bill_tot { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? prg_bill_app { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? release_date { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? promise_date { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 4)]
        public string whse { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 1)]
        public string wks_basis { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? wks_value { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 12)]
        public string comm_code { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 2)]
        public string trans_nat { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 1)]
        public string process_ind { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 4)]
        public string delterm { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? unit_weight { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 2)]
        public string origin { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public int? cons_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 6)]
        public string tax_code1 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 6)]
        public string tax_code2 { get; set; }
        /// <summary>
        /// export_value has no column attribute, so this class declares no version, length or key
        /// metadata for it.
        /// </summary>
        public decimal? export_value { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 2)]
        public string ec_code { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 3)]
        public string transport { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? pick_date { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 3)]
        public string pricecode { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 3)]
        public string u_m { get; set; }
        /// <summary>
        /// The _conv quantity and price sit beside qty_ordered and price as separate non-nullable
        /// columns; this class performs no conversion between them.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_ordered_conv { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal price_conv { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 7)]
        public string co_cust_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? packed { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? bol { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal qty_rsvd { get; set; }
        /// <summary>
        /// Cost is split into five parts, matl, lbr, fovhd, vovhd and out, and each part is
        /// repeated below as a cgs_total_ column and as a _conv column.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal matl_cost { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal lbr_cost { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal fovhd_cost { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal vovhd_cost { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal out_cost { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cgs_total_matl { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cgs_total_lbr { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cgs_total_fovhd { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cgs_total_vovhd { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cgs_total_out { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal cost_conv { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal matl_cost_conv { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal lbr_cost_conv { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal fovhd_cost_conv { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal vovhd_cost_conv { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal out_cost_conv { get; set; }
        /// <summary>
        /// ship_site and co_orig_site share the 8-character length of site_ref.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 8)]
        public string ship_site { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? sync_reqd { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 8)]
        public string co_orig_site { get; set; }
        /// <summary>
        /// The length differs by version: a 24-character value fits the 25 declared for version
        /// nine but exceeds the 22 declared for version eight.
        /// </summary>
        [VersionNineColumn(Length = 25)]
        [VersionEightColumn(Length = 22)]
        public string cust_po { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 10)]
        public string rma_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public short? rma_line { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? projected_date { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte consolidate { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 1)]
        public string inv_freq { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte summarize { get; set; }
        /// <summary>
        /// Here NoteExistsFlag is a non-nullable byte, while the bill-of-lading classes declare it
        /// as byte?.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte NoteExistsFlag { get; set; }
        /// <summary>
        /// RecordDate and RowPointer carry no column attribute, as do CreatedBy, UpdatedBy,
        /// CreateDate and rcpt_rqmt below, so this class declares no version or length for them.
        /// </summary>
        public DateTime RecordDate { get; set; }
        public Guid RowPointer { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 40)]
        public string description { get; set; }
        /// <summary>
        /// This is the widest version gap in the class: 32 characters under version nine against 12
        /// under version eight, so a 20-character id fits only the former.
        /// </summary>
        [VersionNineColumn(Length = 32)]
        [VersionEightColumn(Length = 12)]
        public string config_id { get; set; }
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        public DateTime CreateDate { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte InWorkflow { get; set; }
        public string rcpt_rqmt { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 2)]
        public string trans_nat_2 { get; set; }
        /// <summary>
        /// Stored as double, the only floating-point property here; every other fractional value in
        /// the class is decimal.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public double suppl_qty_conv_factor { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte print_kit_components { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? due_date_day { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 80)]
        public string external_reservation_ref { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 12)]
        public string non_inv_acct { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 4)]
        public string non_inv_acct_unit1 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 4)]
        public string non_inv_acct_unit2 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 4)]
        public string non_inv_acct_unit3 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 4)]
        public string non_inv_acct_unit4 { get; set; }
        /// <summary>
        /// The tolerance fields are nullable, so an absent tolerance can be null instead of 0.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public short? days_shipped_before_due_date_tolerance { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public short? days_shipped_after_due_date_tolerance { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? shipped_over_ordered_qty_tolerance { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? shipped_under_ordered_qty_tolerance { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public short? priority { get; set; }
        /// <summary>
        /// invoice_hold is a non-nullable byte, unlike the nullable tolerances and priority just
        /// above it.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte invoice_hold { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 7)]
        public string manufacturer_id { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string manufacturer_item { get; set; }
        /// <summary>
        /// The properties from here to allow_on_pick_list carry only VersionNineColumn, so they
        /// have no version-eight mapping in this class.
        /// </summary>
        [VersionNineColumn]
        public decimal qty_picked { get; set; }
        [VersionNineColumn(Length = 10)]
        public string fs_inc_num { get; set; }
        [VersionNineColumn(Length = 10)]
        public string promotion_code { get; set; }
        [VersionNineColumn(Length = 22)]
        public string external_shipment_line_id { get; set; }
        [VersionNineColumn(Length = 35)]
        public string last_external_shipment_doc_id { get; set; }
        [VersionNineColumn(Length = 35)]
        public string last_process_shipment_doc_id { get; set; }
        /// <summary>
        /// Non-nullable byte flag for version nine, defaulting to 0.
        /// </summary>
        [VersionNineColumn]
        public byte allow_on_pick_list { get; set; }
        /// <summary>
        /// brk_qty##1 to ##5 exist only under version eight. A '#' is not allowed in a C#
        /// identifier, so each column name is given through Name and the property uses a double
        /// underscore instead.
        /// </summary>
        [VersionEightColumn(Name = "brk_qty##1")]
        public decimal brk_qty__1 { get; set; }
        [VersionEightColumn(Name = "brk_qty##2")]
        public decimal brk_qty__2 { get; set; }
        [VersionEightColumn(Name = "brk_qty##3")]
        public decimal brk_qty__3 { get; set; }
        [VersionEightColumn(Name = "brk_qty##4")]
        public decimal brk_qty__4 { get; set; }
        [VersionEightColumn(Name = "brk_qty##5")]
        public decimal brk_qty__5 { get; set; }
    }
}
