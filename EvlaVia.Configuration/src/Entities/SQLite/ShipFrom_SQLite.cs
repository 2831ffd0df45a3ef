using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ShipFrom")]
    public class ShipFrom_SQLite
    {
        [Key, Autoincrement]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string TrackingNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string CustomerNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(200)]
        public string Company { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string Address1 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string Address2 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string Address3 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string Address4 { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string City { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string StateProvinceCounty { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(20)]
        public string PostalCode { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(200)]
        public string CountryName { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(3)]
        public string CountryCodeIso { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(3)]
        public string CountryCallingCode { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(50)]
        public string Telephone { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(15)]
        public string AirportCode { get; set; }
        [MaxLength(100)]
        public string TaxIdNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(10)]
        public string Ext { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string Email { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(100)]
        public string Attention { get; set; }
    }
}
