using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// Shipping from information
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Table("SLShipFrom")]
    public class SLShipFrom
    {
        /// <summary>
        /// SLShipFrom table generated Id
        /// </summary>
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// ShipRequest Id
        /// </summary>
        public long? ShipRequest_Id { get; set; }
        /// <summary>
        /// SLCShipmentInfo table generated ID
        /// </summary>
        public long? SLCShipmentInformation_Id { get; set; }

        /// <summary>
        /// Tracking number
        /// </summary>
        [StringLength(500)]
        public string TrackingNumber { get; set; }

        /// <summary>
        /// Customer number
        /// </summary>
        [StringLength(500)]
        public string CustomerNumber { get; set; }

        /// <summary>
        /// Company
        /// </summary>
        [StringLength(200)]
        public string Company { get; set; }

        /// <summary>
        /// Address1
        /// </summary>
        [StringLength(500)]
        public string Address1 { get; set; }

        /// <summary>
        /// Address2
        /// </summary>
        [StringLength(500)]
        public string Address2 { get; set; }

        /// <summary>
        /// Address 3
        /// </summary>
        [StringLength(500)]
        public string Address3 { get; set; }

        /// <summary>
        /// Address4
        /// </summary>
        [StringLength(500)]
        public string Address4 { get; set; }

        /// <summary>
        /// City
        /// </summary>
        [StringLength(500)]
        public string City { get; set; }

        /// <summary>
        /// State
        /// </summary>
        [StringLength(500)]
        public string StateProvinceCounty { get; set; }

        /// <summary>
        /// Postal code
        /// </summary>
        [StringLength(20)]
        public string PostalCode { get; set; }

        /// <summary>
        /// Country
        /// </summary>
        [StringLength(200)]
        public string CountryName { get; set; }

        /// <summary>
        /// Country code
        /// </summary>
        [StringLength(3)]
        public string CountryCodeIso { get; set; }

        /// <summary>
        /// Country calling code
        /// </summary>
        [StringLength(3)]
        public string CountryCallingCode { get; set; }

        /// <summary>
        /// Telephone
        /// </summary>
        [StringLength(50)]
        public string Telephone { get; set; }

        /// <summary>
        /// Airport code
        /// </summary>
        [StringLength(15)]
        public string AirportCode { get; set; }

        /// <summary>
        /// Tax ID number
        /// </summary>
        [StringLength(100)]
        public string TaxIdNumber { get; set; }

        /// <summary>
        /// Ext
        /// </summary>
        [StringLength(10)]
        public string Ext { get; set; }

        /// <summary>
        /// Email
        /// </summary>
        [StringLength(500)]
        public string Email { get; set; }

        /// <summary>
        /// Attention
        /// </summary>
        [StringLength(100)]
        public string Attention { get; set; }

        /// <summary>
        /// SLShipFrom's ShipmentInformation for navigating
        /// </summary>
        [ForeignKey("SLCShipmentInformation_Id")]
        [InverseProperty("SLShipFroms")]
        [ScriptIgnore]
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
    }
}
