using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("FromAddCarrierAcct")]
    public class FromAddCarrierAcct : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public int FromAddress_Id { get; set; }
        [ForeignKey("FromAddress_Id")]
        public virtual FromAddress FromAddress { get; set; }
    }
}
