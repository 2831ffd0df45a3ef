using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("Customer")]
    public class Customer_SQLite
    {
        [Key]
        public long Order_Id { get; set; }
        [NotMapped]
        public Order_SQLite Order { get; set; }
        public string CustomerNumber { get; set; }
        public string Name { get; set; }
        public string MasterAccount { get; set; }
        public string CustomerType { get; set; }
    }
}
