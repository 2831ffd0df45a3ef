using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Models
{
    // A row of the formula grids: the formula itself (the grids' buttons take it as a Formula) with the row's own
    // fields. Not mapped: EF would take a class derived from an entity for a table type.
    [NotMapped]
    public class FormulaModel : Formula
    {
        public string CategoryName { get; set; }
        public bool IsLastRow { get; set; }
        public bool IsEmptyRow { get; set; }
        public bool BooleanFlag { get; set; }
        public bool HasErrors { get; set; }
        public string ErrorMessage { get; set; }
    }
}
