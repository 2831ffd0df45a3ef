using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ShipmentIndicator")]
    public class ShipmentIndicator_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string Indicator { get; set; }
    }
}
