/*
 * Describes one row of an EDI bill-of-lading item table for an attribute-driven mapper. The
 * version-nine attribute names edi_bol_item_mst and the version-eight one names edi_bol_item,
 * while properties marked CommonColumn serve both layouts.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;
using System;

namespace EvlaVia.Syteline.Library.Models
{
    /// <summary>
    /// site_ref is marked IsPrimaryKey only under the version-nine attribute, and no CommonColumn
    /// below carries IsPrimaryKey, so under version eight this class declares no key property.
    /// </summary>
    [VersionNineTable("edi_bol_item_mst", isAutoNumber: false)]
    [VersionEightTable("edi_bol_item", isAutoNumber: false)]
    public class SytelineEdiBolItem
    {
        // part_key
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }

        // shared columns:
        [CommonColumn]
        public int? asn_num { get; set; }

        /// <summary>
        /// Every shared column here is a nullable type, so a property that is never set stays null
        /// rather than taking a default such as zero.
        /// </summary>
        [CommonColumn]
        public byte? extracted { get; set; }

        [CommonColumn]
        public DateTime? ext_date { get; set; }

        [CommonColumn]
        public DateTime? gen_date { get; set; }

        [CommonColumn]
        public short? errmsg { get; set; }

        /// <summary>
        /// Length caps the string columns; co_num uses 10, the same length SytelineOrder gives its
        /// co_num key.
        /// </summary>
        [CommonColumn(Length = 10)]
        public string co_num { get; set; }

        [CommonColumn(Length = 30)]
        public string bol_num { get; set; }

        [CommonColumn]
        public short? co_line { get; set; }

        [CommonColumn(Length = 30)]
        public string item { get; set; }

        [CommonColumn]
        public decimal? qty { get; set; }

        [CommonColumn]
        public decimal? weight { get; set; }

        [CommonColumn]
        public decimal? rate { get; set; }

        [CommonColumn]
        public byte? hazard { get; set; }

        [CommonColumn(Length = 40)]
        public string description { get; set; }

        [CommonColumn(Length = 3)]
        public string u_m { get; set; }

        [CommonColumn(Length = 22)]
        public string cust_po { get; set; }

        [CommonColumn]
        public short? co_release { get; set; }

        [CommonColumn]
        public DateTime? ship_date { get; set; }

        [CommonColumn]
        public short? date_seq { get; set; }

        [CommonColumn]        
        public byte? NoteExistsFlag { get; set; }

        [CommonColumn]
        public byte? InWorkflow { get; set; }
    }
}
