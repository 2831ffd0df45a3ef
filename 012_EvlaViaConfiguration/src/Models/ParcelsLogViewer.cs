using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class ParcelsLogViewer
    {
        public string FromCarrier { get; set; }
        public List<string> ListFieldNames { get; set; }
        public string ToCarrier { get; set; }
    }
}
