using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("PopupMessage")]
    public class PopupMessage_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public int? ActionFormulaId { get; set; }
        public int? MessageFormulaId { get; set; }
        public string Name { get; set; }
        public int? Sequence { get; set; }
    }
}
