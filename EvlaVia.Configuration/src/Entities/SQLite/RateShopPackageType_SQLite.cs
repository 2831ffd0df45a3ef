using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("RateShopPackageType")]
    public class RateShopPackageType_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string PackageName { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string ShortcutKey { get; set; }
    }
}
