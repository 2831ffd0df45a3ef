/*
 * Maps a shipment package table, shipment_package_mst under version nine and shipment_package
 * under version eight.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("shipment_package_mst", isAutoNumber: false)]
    [VersionEightTable("shipment_package", isAutoNumber: false)]
    public class SytelineShipmentPackage
    {
        // part_key
        [VersionNineColumn(IsPrimaryKey = true, Length = 8, Name = "site_ref")]
        public string site_ref { get; set; }

        /// <summary>
        /// shipment_id and package_id form a composite key, so several rows can share one
        /// shipment_id as long as each has its own package_id.
        /// </summary>
        [CommonColumn(IsPrimaryKey = true)]
        public decimal shipment_id { get; set; }

        [CommonColumn(IsPrimaryKey = true)]
        public int package_id { get; set; }

        [CommonColumn]
        public decimal weight { get; set; }
    }
}
