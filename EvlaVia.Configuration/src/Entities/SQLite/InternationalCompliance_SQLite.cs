using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("InternationalCompliance")]
    public class InternationalCompliance_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
    }
}
