using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("DocumentParameter")]
    public class DocumentParameter_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public Nullable<Int32> CustomerReporting_Id { get; set; }
        [MaxLength(200)]
        public string ParameterName { get; set; }
        [MaxLength(200)]
        public string ParameterValue { get; set; }
        [MaxLength(200)]
        public string MappedFieldName { get; set; }
    }
}
