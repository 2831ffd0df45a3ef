/*
 * Describes one bill-of-lading line row for schema versions eight and nine, with both versions
 * mapped to the bol_item table through attributes. Its key reuses the header's ref_num and bol_num
 * with the same lengths and adds ref_line. site_ref is an extra key column only under version
 * nine.
 */
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionEightTable("bol_item", false)]
    [VersionNineTable("bol_item", false)]
    public class SytelineBolItem
    {
        /// <summary>
        /// Unlike the header's site_ref, this attribute sets no explicit Name.
        /// </summary>
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string ref_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true, Length = 7)]
        public string bol_num { get; set; }
        /// <summary>
        /// This is a non-nullable short, so every line row carries a line number within its bill of
        /// lading; the header class has no such column.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true)]
        public short ref_line { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string item { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? qty { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? weight { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? rate { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? hazard { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 40)]
        public string description { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 3)]
        public string u_m { get; set; }
        /// <summary>
        /// As in the header, both flags are byte?, so they may be null.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? NoteExistsFlag { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? InWorkflow { get; set; }
    }
}
