using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvlaVia.Configuration.Entities.Partials.Extensions;
using EvlaVia.Configuration.Entities.EvlaViaDB;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// BackupData Library (SQLite)
    /// </summary>
    /// <history>
    ///     v19 Enhancements
    ///     initial release for EvlaVia v19.0
    ///This class is used to store the Data Backups
    /// </history>
    [Table("BackupData")]
    public class BackupData
    {
        [Key][Column(Order = 0),DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long Id { get; set; }
        [Key][Column(Order = 1),DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long Backup_Id { get; set; }

        [MaxLength(500)]
        public string TableName { get; set; }

        [MaxLength(500)]
        public string PrimaryKey { get; set; }

        [MaxLength(500)]
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
    }
}
