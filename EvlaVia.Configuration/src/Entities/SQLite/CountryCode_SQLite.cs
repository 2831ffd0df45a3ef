using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("CountryCode")]
    public class CountryCode_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string CountryCodeISO { get; set; }
        public string CountryName { get; set; }
        public bool IsEvlaViaCountry { get; set; }
        public string Continent1 { get; set; }
        public bool? IsFedExAlt { get; set; }
    }
}
