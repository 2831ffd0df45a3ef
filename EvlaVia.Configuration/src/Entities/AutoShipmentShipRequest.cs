using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// AutoShipmentShipRequest  Library (SQLite)
    /// </summary>
    /// <history>
    ///     v18 Enhancements
    ///     initial release for EvlaVia v18.0
    ///This class is used to track the AutoShipment Logs
    /// </history>
    [Table("AutoShipmentShipRequest")]
    public class AutoShipmentShipRequest : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        public int? AutoShipment_Id { get; set; }
        public bool IsSucceeded { get; set; }
        
        [StringLength(5000)]
        public string Error { get; set; }
        public int? NoOfOrders { get; set; }
        
        [StringLength(5000)]
        public string OrderIds { get; set; }
    }
}
