/*
 * Maps one LTL freight line for a shipment, with order and part identifiers, freight class, NMFC
 * and hazardous-material fields. Quantities and item weight are 50-character strings, so nothing
 * checks that they are numeric and any sum needs parsing first. Only ItemDiscPrice is stored as a
 * number.
 */
using Newtonsoft.Json;
using EvlaVia.Configuration.Entities;
using SQLite.CodeFirst;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    [Table("SLShipmentLTLDetail")]
    public class SLShipmentLTLDetail
    {

        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Non-nullable here, unlike the nullable ShipRequest_Id on packages, parcels and ship-to
        /// rows, so an unset value saves as 0.
        /// </summary>
        public long ShipRequest_Id { get; set; }
        public long SLCShipmentInformation_Id { get; set; }
        [StringLength(50)]
        public string OrderId { get; set; }
        [StringLength(50)]
        public string InitLineNumber { get; set; }
        [StringLength(50)]
        public string PartNumber { get; set; }
        [StringLength(50)]
        public string ProductClass { get; set; }
        [StringLength(50)]
        public string PartDesc { get; set; }
        [StringLength(50)]
        public string OrderQty { get; set; }
        [StringLength(50)]
        public string ShipQty { get; set; }
        [StringLength(50)]
        public string ShipClass { get; set; }
        [StringLength(50)]
        public string ShipNMFC { get; set; }
        /// <summary>
        /// The hazard flags are bools without Str twins, unlike those in SLParcel.
        /// </summary>
        public bool IsHazardous { get; set; }
        [StringLength(50)]
        public string HazardousUOM { get; set; }
        [StringLength(50)]
        public string HazardousCode { get; set; }
        [StringLength(50)]
        public string HazardousType { get; set; }
        public bool IsORMD { get; set; }
        [StringLength(50)]
        public string HazmatCustom1 { get; set; }
        [StringLength(50)]
        public string HazmatCustom2 { get; set; }
        public decimal? ItemDiscPrice { get; set; }
        [StringLength(50)]
        public string ItemUOM { get; set; }
        [StringLength(50)]
        public string ItemWeight { get; set; }

        /// <summary>
        /// The link is required because SLCShipmentInformation_Id is non-nullable; ignoring it in
        /// script output stops a loop back to the shipment.
        /// </summary>
        [ForeignKey("SLCShipmentInformation_Id")]
        [InverseProperty("SLShipmentLTLDetails")]
        [ScriptIgnore] // will be ignored when the containing class is serialized
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
    }
}
