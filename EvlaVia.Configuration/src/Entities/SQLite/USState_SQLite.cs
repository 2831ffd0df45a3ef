/*
 * Maps the USState table in the SQLite store: a state name and code with an integer ZIP range
 * given by ZipStarts and ZipEnds.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("USState")]
    public class USState_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }

        [Required(AllowEmptyStrings = true)]
        [MaxLength(100)]
        public string StateName { get; set; }

        [Required(AllowEmptyStrings = true)]
        [MaxLength(10)]
        public string StateCode { get; set; }

        /// <summary>
        /// Stored as ints, these values lose leading zeros, so 01001 becomes 1001 and must be
        /// compared as a number, not as text.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public int ZipStarts { get; set; }

        [Required(AllowEmptyStrings = true)]
        public int ZipEnds { get; set; }
    }
}
