using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ERPCountryCode")]
    public class ERPCountryCode_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public int CountryCode_Id { get; set; }
        public string CountryISOCode { get; set; }
        public string CountryName { get; set; }
        public string ERPCountryName { get; set; }
        public bool IsEvlavia { get; set; }
    }
}
