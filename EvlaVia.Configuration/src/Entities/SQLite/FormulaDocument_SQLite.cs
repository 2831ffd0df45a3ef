using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("FormulaDocument")]
    public class FormulaDocument_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public int? Formula_Id { get; set; }
        [NotMapped]
        public Formula_SQLite Formula { get; set; }
        public string DocumentText { get; set; }
        public string DocumentType { get; set; }
    }
}
