using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("RateShopPackageType")]
    public class RateShopPackageType : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string PackageName { get; set; }
        public string Length { get; set; }
        public string Width { get; set; }
        public string Height { get; set; }
        public string ShortcutKey { get; set; }
    }
}
