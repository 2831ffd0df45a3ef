/*
 * Maps the fs_sro table, named the same under both version attributes, keyed by sro_num and, under
 * version nine only, by site_ref as well.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("fs_sro", isAutoNumber: false)]
    [VersionEightTable("fs_sro", isAutoNumber: false)]
    public class SytelineFsSro
    {
        // part_key
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }

        // shared columns:
        [CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string sro_num { get; set; }

        /// <summary>
        /// Both freight values are nullable decimals, so either may be null on its own.
        /// </summary>
        [CommonColumn]
        public decimal? freight { get; set; }

        [CommonColumn]
        public decimal? freight_t { get; set; }
    }
}
