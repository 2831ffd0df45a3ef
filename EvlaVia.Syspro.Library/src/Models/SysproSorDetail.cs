/*
 * Maps the SorDetail table for both Syspro generations. Properties marked CommonColumn share one
 * definition. SalesOrder, NComment, NMscProductCls, NMscTaxCode and NMscFstCode carry separate
 * version-seven and version-six attributes with different lengths. The attribute type returned by
 * SysproEntityHelper decides which set applies.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syspro.Library.Attributes;
using System;

namespace EvlaVia.Syspro.Library.Models
{
    [VersionSevenTable("SorDetail", false)]
    [VersionSixTable("SorDetail", false)]
    public class SysproSorDetail
    {
        /// <summary>
        /// Together with SalesOrderLine this forms the composite key; it is 20 characters wide in
        /// version seven and 6 in version six.
        /// </summary>
        [VersionSevenColumn(IsPrimaryKey = true, Length = 20)]
        [VersionSixColumn(IsPrimaryKey = true, Length = 6)]
        public string SalesOrder { get; set; }

        /// <summary>
        /// Second part of the key, so each line is identified by order number plus line number.
        /// </summary>
        [CommonColumn(IsPrimaryKey = true)]
        public decimal SalesOrderLine { get; set; }

        [CommonColumn(Length = 1)]
        public string LineType { get; set; }

        /// <summary>
        /// Comment text allows 100 characters in version seven but only 45 in version six.
        /// </summary>
        [VersionSevenColumn(Length = 100)]
        [VersionSixColumn(Length = 45)]
        public string NComment { get; set; }

        /// <summary>
        /// Nullable, unlike SalesOrderLine and SalesOrderInitLine, so a missing value reads as
        /// null.
        /// </summary>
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

        [VersionSevenColumn(Length = 20)]
        [VersionSixColumn(Length = 4)]
        public string NMscProductCls { get; set; }

        [VersionSevenColumn(Length = 3)]
        [VersionSixColumn(Length = 1)]
        public string NMscTaxCode { get; set; }

        [VersionSevenColumn(Length = 3)]
        [VersionSixColumn(Length = 1)]
        public string NMscFstCode { get; set; }

        [CommonColumn(Length = 4)]
        public string MUserDef { get; set; }

        [CommonColumn]
        public decimal SalesOrderInitLine { get; set; }

        [CommonColumn]
        public DateTime MLineShipDate { get; set; }
    }
}
