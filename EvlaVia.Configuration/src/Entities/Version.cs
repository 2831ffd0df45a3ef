/*
 * Maps the Version table, keeping one version number per entity name, since EntityName is the key
 * and is limited to 50 characters.
 */
using EvlaVia.Configuration.Entities.Partials.Interfaces;
using EvlaVia.Configuration.Entities.SQLite;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("Version")]
    public class Version
    {
        [Key()]
        [StringLength(50)]
        public string EntityName { get; set; }
        public int VersionNumber { get; set; }
    }
}
