using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("InternationalCompliance")]
    public class InternationalCompliance
    {
        [Key]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
    }
}
