/*
 * Maps rows of the table named edi_bol_mst under the version-nine attribute and edi_bol under the
 * version-eight one. The key is site_ref, asn_num and bol_num. Each row carries customer and order
 * references, a customer address block, a ship-to address block of the same shape, and carrier,
 * weight and amount columns. Every value-type property here is nullable.
 */
using System;
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("edi_bol_mst")]
    [VersionEightTable("edi_bol")]
    public class SytelineEdiBol
    {
        [VersionNineColumn(IsPrimaryKey = true, Length = 8)]
        public string site_ref { get; set; }
        /// <summary>
        /// asn_num and bol_num form the key together with site_ref; bol_num allows 30 characters.
        /// </summary>
        [CommonColumn(IsPrimaryKey = true)]
        public int? asn_num { get; set; }
        [CommonColumn(IsPrimaryKey = true, Length = 30)]
        public string bol_num { get; set; }
        [CommonColumn]
        public byte? extracted { get; set; }
        [CommonColumn]
        public DateTime? ext_date { get; set; }
        [CommonColumn]
        public DateTime? gen_date { get; set; }
        [CommonColumn]
        public short? errmsg { get; set; }
        /// <summary>
        /// cust_num and co_num keep the lengths used in SytelineCustomer and SytelineCoShip, 7 and
        /// 10 characters. cust_seq here is int? rather than int.
        /// </summary>
        [CommonColumn(Length = 7)]
        public string cust_num { get; set; }
        [CommonColumn]
        public int? cust_seq { get; set; }
        [CommonColumn(Length = 10)]
        public string co_num { get; set; }
        [CommonColumn(Length = 60)]
        public string cust_name { get; set; }
        /// <summary>
        /// The four address lines map through Name, for example cust_addr__4 to cust_addr##4, and
        /// each allows 50 characters. City, state, zip, county and country follow with lengths 30,
        /// 5, 10, 30 and 30.
        /// </summary>
        [CommonColumn(Length = 50, Name = "cust_addr##1")]
        public string cust_addr__1 { get; set; }
        [CommonColumn(Length = 50, Name = "cust_addr##2")]
        public string cust_addr__2 { get; set; }
        [CommonColumn(Length = 50, Name = "cust_addr##3")]
        public string cust_addr__3 { get; set; }
        [CommonColumn(Length = 50, Name = "cust_addr##4")]
        public string cust_addr__4 { get; set; }
        [CommonColumn(Length = 30)]
        public string cust_city { get; set; }
        [CommonColumn(Length = 5)]
        public string cust_state { get; set; }
        [CommonColumn(Length = 10)]
        public string cust_zip { get; set; }
        [CommonColumn(Length = 30)]
        public string cust_county { get; set; }
        [CommonColumn(Length = 30)]
        public string cust_country { get; set; }
        [CommonColumn]
        public DateTime? bol_date { get; set; }
        [CommonColumn]
        public decimal? weight { get; set; }
        [CommonColumn]
        public short? qty_packages { get; set; }
        [CommonColumn(Length = 30)]
        public string carrier { get; set; }
        [CommonColumn(Length = 15)]
        public string carrier_num { get; set; }
        [CommonColumn(Length = 30)]
        public string contact_carrier { get; set; }
        [CommonColumn(Length = 15)]
        public string shipper_num { get; set; }
        [CommonColumn(Length = 30)]
        public string contact_shipper { get; set; }
        [CommonColumn(Length = 15)]
        public string veh_num { get; set; }
        [CommonColumn(Length = 50)]
        public string route { get; set; }
        [CommonColumn]
        public decimal? value_amount { get; set; }
        [CommonColumn]
        public DateTime? pickup_date { get; set; }
        [CommonColumn(Length = 60)]
        public string ship_name { get; set; }
        /// <summary>
        /// The ship-to block repeats the customer block with the ship_ prefix, using the same
        /// lengths.
        /// </summary>
        [CommonColumn(Length = 50, Name = "ship_addr##1")]
        public string ship_addr__1 { get; set; }
        [CommonColumn(Length = 50, Name = "ship_addr##2")]
        public string ship_addr__2 { get; set; }
        [CommonColumn(Length = 50, Name = "ship_addr##3")]
        public string ship_addr__3 { get; set; }
        [CommonColumn(Length = 50, Name = "ship_addr##4")]
        public string ship_addr__4 { get; set; }
        [CommonColumn(Length = 30)]
        public string ship_city { get; set; }
        [CommonColumn(Length = 5)]
        public string ship_state { get; set; }
        [CommonColumn(Length = 10)]
        public string ship_zip { get; set; }
        [CommonColumn(Length = 30)]
        public string ship_county { get; set; }
        [CommonColumn(Length = 30)]
        public string ship_country { get; set; }
        [CommonColumn(Length = 30)]
        public string waybill { get; set; }
        [CommonColumn]
        public decimal? cod_amount { get; set; }
        /// <summary>
        /// NoteExistsFlag and InWorkflow are byte? here, whereas SytelineCustomer declares them as
        /// plain byte.
        /// </summary>
        [CommonColumn]
        public byte? NoteExistsFlag { get; set; }
        [CommonColumn]
        public byte? InWorkflow { get; set; }
    }
}
