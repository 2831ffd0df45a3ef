using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Backup")]
    public class Backup_SQLite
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
