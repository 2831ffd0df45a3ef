/*
 * Maps the transfer table under both versions, keyed by trn_num and, under version nine only, by
 * site_ref as well.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("transfer", isAutoNumber: false)]
    [VersionEightTable("transfer", isAutoNumber: false)]
    public class SytelineTransfer
    {
        // part_key
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }

        [CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string trn_num { get; set; }

        /// <summary>
        /// qty_packages is a non-nullable short here, while SytelineShipment uses int;
        /// freight_amt_t and weight may be null.
        /// </summary>
        [CommonColumn]
        public short qty_packages { get; set; }

        [CommonColumn]
        public decimal? freight_amt_t { get; set; }

        [CommonColumn]
        public decimal? weight { get; set; }
    }
}
