using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class EvlaViaResourceMappingModel
    {
        public string ConfigFieldName { get; set; }
        public string Description { get; set; }
        public int? EvlaViaPC_Id { get; set; }
        public int? EvlaViaResource_Id { get; set; }
        public int Id { get; set; }
        public string ResourceName { get; set; }
        public string ResourceValue { get; set; }
        public string Type { get; set; }
    }
}
