using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Formula")]
    public class Formula_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public string CopiedFormulaType { get; set; }
        public int? DataSourceId { get; set; }
        public string DataType { get; set; }
        public string Description { get; set; }
        public string DetailObjectType { get; set; }
        public string FormulaCategoryType { get; set; }
        public int? FormulaCategory_Id { get; set; }
        [NotMapped]
        public ICollection<FormulaDocument_SQLite> FormulaDocuments { get; set; }
        public int? FormulaOrder { get; set; }
        public string FormulaText { get; set; }
        public string FormulaType { get; set; }
        public bool? IsEnabled { get; set; }
        public bool IsEvlaVia { get; set; }
        public string Name { get; set; }
        public string ProgramName { get; set; }
        public string ReturnFormat { get; set; }
    }
}
