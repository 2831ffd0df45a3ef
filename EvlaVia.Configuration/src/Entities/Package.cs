using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("Package")]
    public class Package : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        [StringLength(200)]
        public string PackageName { get; set; }
    }
}
