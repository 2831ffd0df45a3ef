using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// AutoPickAndShip  Library (SQLite)	
    /// </summary>
    /// <history>
    ///     v16 Enhancements
    ///     initial release for EvlaVia v16.0
    ///This class is used to System Generated Dimensions 
    /// </history>
    [Table("AutoPickAndShip")]
    public class AutoPickAndShip : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }

        [StringLength(500)]
        public string Description { get; set; }

        [StringLength(500)]
        public string Weight { get; set; }

        [StringLength(500)]
        public string Length { get; set; }

        [StringLength(500)]
        public string Width { get; set; }

        [StringLength(500)]
        public string Height { get; set; }
    }
}
