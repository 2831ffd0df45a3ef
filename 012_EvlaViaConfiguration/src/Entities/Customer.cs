using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("Customer")]
    public class Customer
    {
        [Key]
        public long Order_Id { get; set; }
        public virtual Order Order { get; set; }
    }
}
