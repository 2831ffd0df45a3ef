using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("EvlaViaClass")]
    public class EvlaViaClass : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string ClassName { get; set; }
        public int? Folder_Id { get; set; }
        public string SourceCode { get; set; }
    }
}
