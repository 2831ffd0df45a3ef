/*
 * Holds one package of a shipment: ids, tracking number, weight and dimensions, case numbering and
 * five custom fields. By EF6 convention the key is Id and the table is named EODShipmentPackages.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    public class EODShipmentPackage : ConfigBaseEntity
    {
        public int Id { get; set; }
        public string UCCId { get; set; } 
        public string ShipmentId { get; set; }
        public int? PackageId { get; set; }
        /// <summary>
        /// This is a nullable long, matching the long Id of EODShipmentInformation, so a package
        /// can be saved with no shipment link. ShipmentId is a separate string.
        /// </summary>
        public long? ShipmentInformation_Id { get; set; }
        public string TrackingNumber { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Length { get; set; }
        public decimal? Width { get; set; } 
        public decimal? Height { get; set; } 
        public string CaseNumber { get; set; } 
        public int? CaseSeqNumber { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
    }
}
