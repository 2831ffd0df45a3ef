/*
 * Maps the Version table in the SQLite store: one VersionNumber per EntityName.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Version")]
    public class Version_SQLite
    {
        /// <summary>
        /// A string key that the caller must set, since it has no autoincrement; inserting a
        /// duplicate name is rejected as a key conflict.
        /// </summary>
        [Key]
        [MaxLength(50)]
        public string EntityName { get; set; }

        [Required(AllowEmptyStrings = true)]
        public int VersionNumber { get; set; }
    }
}
