using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class FormulaCategoryModel
    {
        public string CategoryName { get; set; }
        public int Id { get; set; }
        public string Type { get; set; }
        public string DisplayCategoryName { get; set; }
        public string GroupName { get; set; }
    }
}
