using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("ERPEntity")]
    public class ERPEntity
    {
        [Key]
        public long Id { get; set; }
        public string EntityName { get; set; }
        public string EntitySerialized { get; set; }
        public long? ShipRequest_Id { get; set; }
    }
}
