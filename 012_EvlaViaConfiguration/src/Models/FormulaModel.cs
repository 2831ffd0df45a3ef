using System;
using System.Collections.Generic;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Models
{
    public class FormulaModel
    {
        public string CategoryName { get; set; }
        public string DataType { get; set; }
        public string Description { get; set; }
        public string DetailObjectType { get; set; }
        public int? FormulaCategory_Id { get; set; }
        public ICollection<FormulaDocument> FormulaDocuments { get; set; }
        public string FormulaText { get; set; }
        public string FormulaType { get; set; }
        public int Id { get; set; }
        public bool? IsEnabled { get; set; }
        public bool IsEvlaVia { get; set; }
        public string Name { get; set; }
        public string CopiedFormulaType { get; set; }
        public int? FormulaOrder { get; set; }
        public int? DataSourceId { get; set; }
        public string ProgramName { get; set; }
        public string FormulaCategoryType { get; set; }
        public string ReturnFormat { get; set; }
        public bool IsLastRow { get; set; }
        public bool IsEmptyRow { get; set; }
        public bool BooleanFlag { get; set; }
        public bool HasErrors { get; set; }
        public string ErrorMessage { get; set; }
    }
}
