/*
 * Maps the USState table: each row holds a state name and code, with ZipStarts and ZipEnds stored
 * as ints, which keep no leading zeros.
 */
using EvlaVia.Configuration.Entities.Partials.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("USState")]
    public class USState : ConfigBaseEntity
    {
        [Key()]
        public int Id { get; set; }

        [StringLength(100)]
        public string StateName { get; set; }
        [StringLength(10)]
        public string StateCode { get; set; }
        public int ZipStarts { get; set; }
        public int ZipEnds { get; set; }
    }
}
