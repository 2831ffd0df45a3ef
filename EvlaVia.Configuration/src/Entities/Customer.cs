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
        public int Order_Id { get; set; }
        public virtual Order Order { get; set; }
        public string CustomerNumber { get; set; }
        public string Name { get; set; }
        public string MasterAccount { get; set; }
        public string CustomerType { get; set; }
    }
}
