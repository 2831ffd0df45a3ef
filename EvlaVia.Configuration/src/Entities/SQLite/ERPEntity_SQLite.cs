using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ERPEntity")]
    public class ERPEntity_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string EntityName { get; set; }
        public string EntitySerialized { get; set; }
        public long? ShipRequest_Id { get; set; }
    }
}
