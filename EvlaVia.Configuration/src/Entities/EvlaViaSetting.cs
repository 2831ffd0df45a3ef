using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("EvlaViaSetting")]
    public class EvlaViaSetting : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        [StringLength(200)]
        public string Key { get; set; }
        public string Value { get; set; }
        public string AltValue1 { get; set; }
        public string AltValue2 { get; set; }
    }
}
