using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("P21CloudUserDefinedField")]
    public class P21CloudUserDefinedField : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        [StringLength(300)]
        public string P21CloudField { get; set; }
        [StringLength(300)]
        public string EvlaViaField { get; set; }
    }
}
