using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("FormulaCategory")]
    public class FormulaCategory : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string CategoryName { get; set; }
        public bool IsEvent { get; set; }
        public string Type { get; set; }
    }
}
