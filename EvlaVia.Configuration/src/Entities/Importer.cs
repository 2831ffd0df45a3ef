using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("Importer")]
    public class Importer : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
    }
}
