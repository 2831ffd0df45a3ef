using System;
using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// AutoShipment  Library (SQLite)
    /// </summary>
    /// <history>
    ///     v18 Enhancements
    ///     initial release for EvlaVia v18.0
    ///This class is used to track the AutoShipment Logs
    /// </history>
    [Table("AutoShipment")]
    public class AutoShipment : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }

        [StringLength(100)]
        public string FormulaName { get; set; }
        public int? NoOfShipments { get; set; }
        public int? NoOfOrders { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? StartedAt { get; set; }

        [Column(TypeName = "datetime")]
        public DateTime? EndedAt { get; set; }
        public bool IsRunning { get; set; }

    }
}
