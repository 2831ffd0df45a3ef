using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("EvlaViaSetting")]
    public class EvlaViaSetting_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        [MaxLength(200)]
        public string Key { get; set; }
        public string Value { get; set; }
        public string AltValue1 { get; set; }
        public string AltValue2 { get; set; }
    }
}
