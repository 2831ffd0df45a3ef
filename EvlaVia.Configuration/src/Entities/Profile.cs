using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("Profile")]
    public class Profile : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string Carrier { get; set; }
        public string Description { get; set; }
        public string ProfileName { get; set; }
    }
}
