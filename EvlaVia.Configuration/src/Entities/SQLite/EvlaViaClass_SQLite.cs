using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("EvlaViaClass")]
    public class EvlaViaClass_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string ClassName { get; set; }
        public int? Folder_Id { get; set; }
        public string SourceCode { get; set; }
    }
}
