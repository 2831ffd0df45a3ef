/*
 * Maps the LogLoadSetting table: rows pair a PCId and ConfigMode with a LastReadDate, and the key
 * is the separate Id, so nothing here keeps those pairs unique.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities.EvlaViaDB
{
    [Table("LogLoadSetting")]
    public class LogLoadSetting
    {
        [Key]
        public int Id { get; set; }
        public int PCId { get; set; }

        public DateTime LastReadDate { get; set; }
        public string ConfigMode { get; set; }
    }
}
