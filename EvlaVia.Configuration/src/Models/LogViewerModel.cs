using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class LogViewerModel
    {
        public string FieldName { get; set; }
        public string FieldValue { get; set; }
        public string FromCarrier { get; set; }
        public string ToCarrier { get; set; }
        public bool IsEnabled { get; set; }
    }
}
