/*
 * Maps one log row: an optional type code, capped message and stack text, the caller name, an area
 * and the creating PC.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("SystemLog")]
    public class SystemLog
    {
        [Key]
        public long Id { get; set; }
        public int? LogType { get; set; }
        [StringLength(2000)]
        public string StackTrace { get; set; }
        [StringLength(500)]
        public string ErrorMessage { get; set; }
        [StringLength(50)]
        public string CallerMemberName { get; set; }
        [StringLength(100)]
        public string Area { get; set; }
        public DateTime CreatedDate { get; set; }
        public int CreatedByPC { get; set; }
        /// <summary>
        /// PCName has no length cap, unlike the other text columns.
        /// </summary>
        public string PCName { get; set; }
    }
}
