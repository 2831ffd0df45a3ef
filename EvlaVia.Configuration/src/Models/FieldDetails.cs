using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class FieldDetails
    {
        public string ActualFieldName { get; set; }
        public string Caption { get; set; }
    }
}
