/*
 * Maps the co table under both versions, keyed by co_num and, under version nine only, by site_ref
 * as well.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("co", isAutoNumber: false)]
    [VersionEightTable("co", isAutoNumber: false)]
    public class SytelineOrder
    {
        // part_key
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }

        /// <summary>
        /// type holds at most one character, and freight below is nullable.
        /// </summary>
        [CommonColumn(Length = 1)]
        public string type { get; set; }

        [CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string co_num { get; set; }

        [CommonColumn]
        public decimal? freight { get; set; }
    }
}
