/*
 * Maps the ShipTo table in the local SQLite store through SQLite.CodeFirst: one address row per
 * record, carrying ShipRequest_Id and TrackingNumber, with a length cap on every string column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite.CodeFirst;

namespace EvlaVia.Configuration.Entities.SQLite
{
    [Table("ShipTo")]
    public class ShipTo_SQLite
    {
        /// <summary>
        /// Autoincrement makes SQLite.CodeFirst emit an AUTOINCREMENT integer key, so the database
        /// assigns Id and does not reuse the id of a deleted row.
        /// </summary>
        [Key, Autoincrement]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        /// <summary>
        /// SQLite does not enforce declared text lengths itself, so these caps hold only through EF
        /// validation on SaveChanges, which rejects, for example, a 501-character tracking number.
        /// </summary>
        [MaxLength(500)]
        public string TrackingNumber { get; set; }
        [MaxLength(50)]
        public string CustomerNumber { get; set; }
        [MaxLength(50)]
        public string Company { get; set; }
        [MaxLength(50)]
        public string Address1 { get; set; }
        [MaxLength(50)]
        public string Address2 { get; set; }
        [MaxLength(50)]
        public string Address3 { get; set; }
        [MaxLength(50)]
        public string Address4 { get; set; }
        [MaxLength(50)]
        public string City { get; set; }
        [MaxLength(50)]
        public string StateProvinceCounty { get; set; }
        [MaxLength(20)]
        public string PostalCode { get; set; }
        [MaxLength(50)]
        public string CountryName { get; set; }
        [MaxLength(3)]
        public string CountryCodeIso { get; set; }
        [MaxLength(200)]
        public string CarrierCountryCode { get; set; }
        [MaxLength(3)]
        public string CountryCalllingCode { get; set; }
        [MaxLength(15)]
        public string Telephone { get; set; }
        [MaxLength(15)] 
        public string AirportCode { get; set; }
        [MaxLength(15)]
        public string TaxIdNumber { get; set; }
        /// <summary>
        /// IsPoBox and IsPOBoxStr are separate columns, and IsResidential and IsResidentialStr
        /// likewise; setting one leaves its twin as it was.
        /// </summary>
        [Required(AllowEmptyStrings = true)]
        public bool IsPoBox { get; set; }
        [MaxLength(50)]
        public string IsPOBoxStr { get; set; }
        [Required(AllowEmptyStrings = true)]
        public bool IsResidential { get; set; }
        [MaxLength(20)]
        public string IsResidentialStr { get; set; }
        [MaxLength(100)]
        public string Attention { get; set; }
        [MaxLength(200)]
        public string AddressType { get; set; }
        [MaxLength(100)]
        public string State { get; set; }
    }
}
