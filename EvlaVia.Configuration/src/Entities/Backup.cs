using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvlaVia.Configuration.Entities.Partials.Extensions;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// Backup Library (SQLite)
    /// </summary>
    /// <history>
    ///     v19 Enhancements
    ///     initial release for EvlaVia v19.0
    ///This class is used to Track the Data Backups
    /// </history>
    [Table("Backup")]
    public class Backup 
    {
        [Key, Autoincrement]
        public long Id { get; set; }

        [MaxLength(50)]
        public string Name { get; set; }

        [MaxLength(500)]
        public string Notes { get; set; }
        public DateTime CreatedDate { get; set; }

        [MaxLength(50)]
        public string Version { get; set; }
        public int? PCId { get; set; }

    }
}
