/*
 * Maps the LogUpdateSetting table, holding one UpdatedDate for each pair of site-or-company id and
 * ConfigMode.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities.EvlaViaDB
{
    [Table("LogUpdateSetting")]
    public class LogUpdateSetting
    {        
        /// <summary>
        /// Composite key, ordered SiteOrCompanyId then ConfigMode; with
        /// DatabaseGeneratedOption.None the caller must set both values before inserting.
        /// </summary>
        [Key, Column(Order = 0), DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long SiteOrCompanyId { get; set; }
        [Key,Column(Order = 1), DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string ConfigMode { get; set; }
        public DateTime UpdatedDate { get; set; }
    }
}
