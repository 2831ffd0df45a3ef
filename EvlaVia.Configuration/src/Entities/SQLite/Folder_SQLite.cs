using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Folder")]
    public class Folder_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string Name { get; set; }
        public int? ParentId { get; set; }
    }
}
