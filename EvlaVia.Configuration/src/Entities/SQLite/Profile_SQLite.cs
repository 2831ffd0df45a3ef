using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Profile")]
    public class Profile_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string Carrier { get; set; }
        public string Description { get; set; }
        public string ProfileName { get; set; }
    }
}
