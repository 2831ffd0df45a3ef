using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("FromAddress")]
    public class FromAddress : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string CompanyName { get; set; }
        public string Contact { get; set; }
        public string CountryName { get; set; }
        public string Email { get; set; }
        public string Ext { get; set; }
        public virtual ICollection<FromAddCarrierAcct> FromAddCarrierAccts { get; set; }
        public bool IsPrimary { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string PostalCode { get; set; }
        public string State { get; set; }
        public string TaxId { get; set; }
    }
}
