using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("PopupMessage")]
    public class PopupMessage : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int? ActionFormulaId { get; set; }
        public int? MessageFormulaId { get; set; }
        public string Name { get; set; }
        public int? Sequence { get; set; }
    }
}
