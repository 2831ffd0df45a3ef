using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("ShipTo")]
    public class ShipTo
    {
        [Key]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        [StringLength(500)]
        public string TrackingNumber { get; set; }
        [StringLength(50)]
        public string CustomerNumber { get; set; }
        [StringLength(50)]
        public string Company { get; set; }
        [StringLength(50)]
        public string Address1 { get; set; }
        [StringLength(50)]
        public string Address2 { get; set; }
        [StringLength(50)]
        public string Address3 { get; set; }
        [StringLength(50)]
        public string Address4 { get; set; }
        [StringLength(50)]
        public string City { get; set; }
        [StringLength(50)]
        public string StateProvinceCounty { get; set; }
        [StringLength(20)]
        public string PostalCode { get; set; }
        [StringLength(50)]
        public string CountryName { get; set; }
        [StringLength(3)]
        public string CountryCodeIso { get; set; }
        [StringLength(200)]
        public string CarrierCountryCode { get; set; }
        [StringLength(3)]
        public string CountryCalllingCode { get; set; }
        [StringLength(15)]
        public string Telephone { get; set; }
        [StringLength(15)] 
        public string AirportCode { get; set; }
        [StringLength(15)]
        public string TaxIdNumber { get; set; }
        public bool IsPoBox { get; set; }
        [StringLength(50)]
        public string IsPOBoxStr { get; set; }
        public bool IsResidential { get; set; }
        [StringLength(20)]
        public string IsResidentialStr { get; set; }
        [StringLength(100)]
        public string Attention { get; set; }
        [StringLength(200)]
        public string AddressType { get; set; }
        [StringLength(100)]
        public string State { get; set; }
    }
}
