/*
 * Maps the MdnDetail table for schema versions six and seven, one row per dispatch note line. The
 * key is DispatchNote and DispatchNoteLine together. The N-prefixed comment and miscellaneous
 * charge columns carry the same names as the SorDetail columns that SorDetailRepository writes.
 * Where a column's width changed between versions, it has separate VersionSix and VersionSeven
 * attributes.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syspro.Library.Attributes;

namespace EvlaVia.Syspro.Library.Models
{
    [VersionSevenTable("MdnDetail")]
    [VersionSixTable("MdnDetail")]
    public class SysproMdnDetail
    {
        /// <summary>
        /// DispatchNote is 15 characters in version six and 20 in version seven; together with
        /// DispatchNoteLine it forms the key.
        /// </summary>
        [VersionSixColumn(IsPrimaryKey = true, Length = 15)]
        [VersionSevenColumn(IsPrimaryKey = true, Length = 20)]
        public string DispatchNote { get; set; }

        [CommonColumn(IsPrimaryKey = true)]
        public decimal DispatchNoteLine { get; set; }

        /// <summary>
        /// SalesOrder grows from 6 to 20 characters, and SalesOrderLine stays nullable.
        /// </summary>
        [VersionSixColumn(Length = 6)]
        [VersionSevenColumn(Length = 20)]
        public string SalesOrder { get; set; }

        [CommonColumn]
        public decimal? SalesOrderLine { get; set; }

        [CommonColumn(Length = 1)]
        public string LineType { get; set; }

        /// <summary>
        /// NComment is 45 characters in version six and 100 in version seven.
        /// </summary>
        [VersionSixColumn(Length = 45)]
        [VersionSevenColumn(Length = 100)]
        public string NComment { get; set; }

        [CommonColumn]
        public decimal? NCommentFromLin { get; set; }

        [CommonColumn(Length = 2)]
        public string NCommentType { get; set; }

        [CommonColumn(Length = 1)]
        public string NCommentTextTyp { get; set; }

        [CommonColumn]
        public decimal? NMscChargeCost { get; set; }

        [CommonColumn]
        public decimal? NMscChargeValue { get; set; }

        [VersionSixColumn(Length = 4)]
        [VersionSevenColumn(Length = 20)]
        public string NMscProductCls { get; set; }

        /// <summary>
        /// The tax and FST codes are one character in version six and three in version seven.
        /// </summary>
        [VersionSixColumn(Length = 1)]
        [VersionSevenColumn(Length = 3)]
        public string NMscTaxCode { get; set; }

        [VersionSixColumn(Length = 1)]
        [VersionSevenColumn(Length = 3)]
        public string NMscFstCode { get; set; }

        [CommonColumn(Length = 4)]
        public string MUserDef { get; set; }
    }
}
