/*
 * Maps the EvlaViaResource table, one row per named and typed resource, each owning the mapping
 * rows that point back to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Entities.EvlaViaDB
{
    [Table("EvlaViaResource")]
    public class EvlaViaResource
    {
        [Key]
        public int Id { get; set; }

        public string ResourceName { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Starts as an empty list, so a new resource can take mappings before it is saved.
        /// </summary>
        [InverseProperty("EvlaViaResource")]
        public virtual ICollection<EvlaViaResourceMapping> EvlaViaResourceMappings { get; set; } = new List<EvlaViaResourceMapping>();
    }
}
