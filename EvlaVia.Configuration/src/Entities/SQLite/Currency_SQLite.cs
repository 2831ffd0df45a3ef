using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Currency")]
    public class Currency_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        [MaxLength(50)]
        public string ISOCurrency { get; set; }
        [MaxLength(50)]
        public string ERPCurrency { get; set; }
    }
}
