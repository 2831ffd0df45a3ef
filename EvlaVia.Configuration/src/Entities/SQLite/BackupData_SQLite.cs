using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("BackupData")]
    public class BackupData_SQLite
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long Id { get; set; }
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
