/*
 * Maps the CanadaProvince table, a lookup of province names and codes stored against a ZipStarts
 * value, with scoping and audit columns inherited from ConfigBaseEntity.
 */
using EvlaVia.Configuration.Entities.EvlaViaDB;
using SQLite.CodeFirst;
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace EvlaVia.Configuration.Entities
{       
    /// <summary>
    ///     Canada Provine
    /// </summary>
    /// <history>
    ///     V20 Enhancements
    ///     initial release for EvlaVia v20.0
    /// </history>

    [Table("CanadaProvince")]
    public class CanadaProvince : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Capped at one character, so a row can hold at most a single character here.
        /// </summary>
        [StringLength(1)]
        public string ZipStarts { get; set; }
        [StringLength(100)]
        public string ProvinceName { get; set; }
        [StringLength(10)]
        public string ProvinceCode { get; set; }
    }
}
