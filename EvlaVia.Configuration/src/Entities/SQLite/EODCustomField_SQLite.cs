using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("EODCustomField")]
    public class EODCustomField_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        [MaxLength(100)]
        public string TableName { get; set; }
        [MaxLength(200)]
        public string FieldValue { get; set; }
        [MaxLength(100)]
        public string FieldName { get; set; }
        public bool? IsShipmentPackage { get; set; }
    }
}
