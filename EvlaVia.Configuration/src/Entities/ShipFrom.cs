using EvlaVia.Configuration.Entities.Partial;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// ShipFrom
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ShipFrom))]
    [System.ComponentModel.DataAnnotations.Schema.Table("ShipFrom")]
    public class ShipFrom : ExpandableObjectConverter
    {
        [System.ComponentModel.DataAnnotations.Key, global::SQLite.CodeFirst.Autoincrement]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string TrackingNumber { get; set; }
        [System.ComponentModel.DataAnnotations.MaxLength(500)]
        public string CustomerNumber { get; set; }
        /// <summary>
        /// Length 200 (ShipFrom.Company)
        /// </summary>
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
        /// <summary>
        /// Length 3.
        /// Example: USA
        /// </summary>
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
