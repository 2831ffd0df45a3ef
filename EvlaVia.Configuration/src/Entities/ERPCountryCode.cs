using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("ERPCountryCode")]
    public class ERPCountryCode : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int CountryCode_Id { get; set; }
        public string CountryISOCode { get; set; }
        public string CountryName { get; set; }
        public string ERPCountryName { get; set; }
        public bool IsEvlavia { get; set; }
    }
}
