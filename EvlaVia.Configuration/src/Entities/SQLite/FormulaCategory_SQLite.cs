using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("FormulaCategory")]
    public class FormulaCategory_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string CategoryName { get; set; }
        public bool IsEvent { get; set; }
        public string Type { get; set; }
    }
}
