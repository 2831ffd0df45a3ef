/*
 * Maps the EODSiteClose table, where each row records a site and a station starting a close, with
 * an optional formula flag and name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("EODSiteClose")]
    public class EODSiteClose
    {
        [Key]
        public long Id { get; set; }

        [StringLength(50)]
        public string SiteId { get; set; }
        public bool IsClosing { get; set; }

        [StringLength(50)]
        public string StationId { get; set; }

        /// <summary>
        /// This is stored as SQL datetime, which cannot hold years before 1753, so saving an unset
        /// DateTime.MinValue fails.
        /// </summary>
        [Column(TypeName = "datetime")]
        public DateTime InitiatedAt { get; set; }
        public bool IsFormula { get; set; }

        [StringLength(200)]
        public string FormulaName { get; set; }
    }
}
