using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("LTLDetail")]
    public class LTLDetail : ConfigBaseEntity
    {
        [Key]
        public long Id { get; set; }
    }
}
