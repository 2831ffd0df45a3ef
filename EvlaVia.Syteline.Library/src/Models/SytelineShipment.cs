/*
 * Maps the shipment table, named alike under both versions, with a decimal shipment_id as key plus
 * site_ref under version nine. Most columns are non-nullable value types, so ship_date, weight,
 * qty_packages and cod_amount take their zero defaults when unset, while cust_seq and both freight
 * charge properties may be null.
 */
using EvlaVia.Entity.Dynamic.Attributes;
using EvlaVia.Syteline.Library.Attributes;
using System;

namespace EvlaVia.Syteline.Library.Models
{
    [VersionNineTable("shipment", isAutoNumber: false)]
    [VersionEightTable("shipment", isAutoNumber: false)]
    public class SytelineShipment
    {
        // part_key
        [VersionNineColumn(IsPrimaryKey = true, Length = 8, Name = "site_ref")]
        public string site_ref { get; set; }

        /// <summary>
        /// shipment_id has the same decimal type as the shipment_id key in SytelineShipmentPackage.
        /// </summary>
        [CommonColumn(IsPrimaryKey = true)]
        public decimal shipment_id { get; set; }

        [CommonColumn(Length = 1)]
        public string status { get; set; }

        [CommonColumn(Length = 7)]
        public string cust_num { get; set; }

        [CommonColumn]
        public int? cust_seq { get; set; }

        [CommonColumn(Length = 4)]
        public string whse { get; set; }

        [CommonColumn(Length = 15)]
        public string ship_loc { get; set; }

        [CommonColumn]
        public DateTime ship_date { get; set; }

        [CommonColumn]
        public int qty_packages { get; set; }

        [CommonColumn]
        public decimal weight { get; set; }

        [CommonColumn(Length = 3)]
        public string weight_u_m { get; set; }

        [CommonColumn(Length = 4)]
        public string ship_code { get; set; }

        [CommonColumn(Length = 15)]
        public string carrier_code { get; set; }

        [CommonColumn(Length = 30)]
        public string pro_number { get; set; }

        [CommonColumn(Length = 34)]
        public string tracking_number { get; set; }

        [CommonColumn(Length = 150)]
        public string tracking_url { get; set; }

        /// <summary>
        /// bol_printed is a bool, whereas the flag columns in the other models use byte.
        /// </summary>
        [CommonColumn]
        public bool bol_printed { get; set; }

        [CommonColumn]
        public decimal cod_amount { get; set; }

        /// <summary>
        /// These column names contain ##, which a C# identifier cannot hold, so Name gives the real
        /// column while the property uses __1 and __2.
        /// </summary>
        [CommonColumn(Length = 70, Name = "special_inst##1")]
        public string special_inst__1 { get; set; }

        [CommonColumn(Length = 70, Name = "special_inst##2")]
        public string special_inst__2 { get; set; }

        [CommonColumn]
        public decimal? col_freight_charges { get; set; }

        [CommonColumn]
        public decimal? ppd_freight_charges { get; set; }
    }
}
