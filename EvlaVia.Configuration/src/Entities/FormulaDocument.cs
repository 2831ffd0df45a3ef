using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("FormulaDocument")]
    public class FormulaDocument : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int? Formula_Id { get; set; }
        [ForeignKey("Formula_Id")]
        public Formula Formula { get; set; }
        public string DocumentName { get; set; }
        public string DocumentText { get; set; }
        public string DocumentType { get; set; }
    }
}
