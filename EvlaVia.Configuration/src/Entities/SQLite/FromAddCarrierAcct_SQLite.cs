using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("FromAddCarrierAcct")]
    public class FromAddCarrierAcct_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public int FromAddress_Id { get; set; }
        public string FromAddress { get; set; }
    }
}
