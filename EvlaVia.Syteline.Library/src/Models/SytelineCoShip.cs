/*
 * Maps rows of the co_ship table to this class. The table name is the same under both version
 * table attributes. Each property's column attribute carries its key flag and, for strings, a
 * Length.
 */
using System;
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("co_ship")]
    [VersionEightTable("co_ship")]
    public class SytelineCoShip
    {
        /// <summary>
        /// site_ref is the only key property tagged VersionNineColumn. The other five key
        /// properties use CommonColumn: co_num (10 characters), co_line, co_release, date_seq and
        /// ship_date.
        /// </summary>
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }
        [CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string co_num { get; set; }
        [CommonColumn(IsPrimaryKey = true)]
        public short co_line { get; set; }
        [CommonColumn(IsPrimaryKey = true)]
        public short co_release { get; set; }
        [CommonColumn(IsPrimaryKey = true)]
        public short date_seq { get; set; }
        [CommonColumn(IsPrimaryKey = true)]
        public DateTime ship_date { get; set; }
        /// <summary>
        /// shipment_id is decimal? and can hold null. qty_invoiced and qty_shipped are plain
        /// decimals and default to 0.
        /// </summary>
        [CommonColumn]
        public decimal? shipment_id { get; set; }
        [CommonColumn]
        public decimal qty_invoiced { get; set; }
        [CommonColumn]
        public decimal qty_shipped { get; set; }
    }
}
