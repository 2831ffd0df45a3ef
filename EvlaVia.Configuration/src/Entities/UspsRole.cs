/*
 * Maps a USPS role with CRID, MID, manifest MID and account values, each paired with a Fixed flag.
 */
using EvlaVia.Common;
using SQLite.CodeFirst;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("UspsRole")]
    public class UspsRole : ConfigBaseEntity
    {
        [Key]
        [Autoincrement]
        public int Id { get; set; }

        [MaxLength(50)]
        public string RoleName { get; set; }

        [MaxLength(50)]
        public string CRID { get; set; }

        /// <summary>
        /// Each Fixed flag starts true through its initializer, so a new role has all four set
        /// until code clears them. A row loaded from the database takes the stored value instead.
        /// </summary>
        public bool IsCRIDFixed { get; set; } = true;

        [MaxLength(50)]
        public string MID { get; set; }

        public bool IsMIDFixed { get; set; } = true;

        [MaxLength(50)]
        public string ManifestMID { get; set; }

        public bool IsManifestMIDFixed { get; set; } = true;

        [MaxLength(50)]
        public string AccountType { get; set; }

        [MaxLength(50)]
        public string AccountNumber { get; set; }

        public bool IsAccountNumberFixed { get; set; } = true;
    }
}
