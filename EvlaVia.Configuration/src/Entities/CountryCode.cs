using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("CountryCode")]
    public class CountryCode : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string CountryCodeISO { get; set; }
        public string CountryName { get; set; }
        public bool IsEvlaViaCountry { get; set; }
        public string Continent1 { get; set; }
        public bool? IsFedExAlt { get; set; }
        public string Currency { get; set; }
    }
}
