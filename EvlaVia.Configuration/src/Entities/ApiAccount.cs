using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// Carrier API Account Settings
    /// </summary>
    /// <history>
    ///  V20 Enhancements
    ///       initial release for EvlaVia v20.0
    ///       Class Created for Carrier supporting API based integration.
    /// </history>

    [Table("ApiAccount")]
    public class ApiAccount : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }

        [StringLength(50)]
        public string Carrier { get; set; }

        [StringLength(100)]
        public string UserId { get; set; }

        [StringLength(50)]
        public string Password { get; set; }

        [StringLength(50)]
        public string Mode { get; set; }

        [StringLength(200)]
        public string Custom1 { get; set; }

        [StringLength(200)]
        public string Custom2 { get; set; }

        [StringLength(200)]
        public string Custom3 { get; set; }

        [StringLength(200)]
        public string Custom4 { get; set; }
    }
}
