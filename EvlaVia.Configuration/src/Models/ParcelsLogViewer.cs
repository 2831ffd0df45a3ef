using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class ParcelsLogViewer
    {
        public System.Data.DataTable FromCarrier { get; set; }
        public List<FieldDetails> ListFieldNames { get; set; }
        public System.Data.DataTable ToCarrier { get; set; }
    }
}
