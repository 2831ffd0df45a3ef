using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("ShipmentIndicator")]
    public class ShipmentIndicator : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string Indicator { get; set; }
    }
}
