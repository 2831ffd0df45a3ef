/*
 * Maps the CarrierMatch table, which links a Match string to a carrier service and a package id,
 * along with optional Saturday, Sunday and early-morning delivery flags.
 */
using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// Carrier name (Match) Library (SQLite/XML)	
    /// </summary>
    /// <history>
    ///     V7.0.0.0 Enhancements
    ///     initial release for EvlaVia v7.0.0.0
    /// </history>
    [Table("CarrierMatch")]
    public class CarrierMatch : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }        
        public int CarrierService_Id { get; set; }
        public int Package_Id { get; set; }
        [StringLength(100)]
        public string Match { get; set; }
        /// <summary>
        /// These flags are nullable, so null stays distinct from false.
        /// </summary>
        public bool? IsOffersSatDelivery { get; set; }
        public bool? IsOffersSunDelivery { get; set; }
        public bool? IsEarlyAM { get; set; }
        /// <summary>
        /// CarrierService_Id supplies the key for this navigation; ScriptIgnore keeps
        /// JavaScriptSerializer from following it into the service's CarrierMatches and back again.
        /// </summary>
        [ForeignKey("CarrierService_Id")]
        [InverseProperty("CarrierMatches")]
        [ScriptIgnore]
        public virtual CarrierService CarrierService { get; set; }
       
    }
}
