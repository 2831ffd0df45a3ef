/*
 * Describes one bill-of-lading header row for two schema versions using attributes only, with no
 * logic. The class-level attributes name the table for each version. Each property's attribute
 * gives its key membership, its text length and, where needed, its database column name. The key
 * is ref_num plus bol_num, and site_ref becomes a further key column only through the version-nine
 * attribute. The properties hold the customer, ship-to and invoicee address blocks, carrier and
 * shipper details, and freight, COD and charge totals. Numeric and date fields are nullable, so
 * they can hold null for a missing value instead of defaulting to zero.
 */
using System;
using EvlaVia.Syteline.Library.Attributes;

namespace EvlaVia.Syteline.Library.Models
{
    /// <summary>
    /// Both version attributes name the same table, bol, so the only schema difference this class
    /// declares is in its property attributes, such as the one on site_ref.
    /// </summary>
    [VersionEightTable("bol", false)]
    [VersionNineTable("bol", false)]
    public class SytelineBol
    {
        /// <summary>
        /// This column is declared only for version nine, so under version eight this property has
        /// no column mapping here. Under nine it joins ref_num and bol_num as a third key column of
        /// up to 8 characters.
        /// </summary>
        [VersionNineColumn(IsPrimaryKey = true, Length = 8, Name = "site_ref")]
        public string site_ref { get; set; }
        /// <summary>
        /// Key column of at most 10 characters; together with bol_num it identifies a header row in
        /// both versions.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true, Length = 10)]
        public string ref_num { get; set; }
        /// <summary>
        /// Second common key part, up to 7 characters; a header with the same ref_num but a
        /// different bol_num is a separate row.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(IsPrimaryKey = true, Length = 7)]
        public string bol_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 60)]
        public string cust_name { get; set; }
        /// <summary>
        /// A C# identifier cannot contain '#', so the column cust_addr##1 is mapped through Name
        /// while the property spells it with a double underscore. The same pattern repeats for
        /// address parts 2 to 4 and for the ship-to, invoicee and special instruction blocks.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "cust_addr##1")]
        public string cust_addr__1 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "cust_addr##2")]
        public string cust_addr__2 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "cust_addr##3")]
        public string cust_addr__3 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "cust_addr##4")]
        public string cust_addr__4 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string cust_city { get; set; }
        /// <summary>
        /// State is limited to 5 characters, so a longer state name does not fit the declared
        /// length.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 5)]
        public string cust_state { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 10)]
        public string cust_zip { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string cust_county { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string cust_country { get; set; }
        /// <summary>
        /// Date and numeric columns carry no Length; only string columns declare one.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? bol_date { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? weight { get; set; }
        /// <summary>
        /// The package count uses short?, so a stored value must lie within the 16-bit range of
        /// -32768 to 32767.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public short? qty_packages { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string carrier { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 15)]
        public string carrier_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string contact_carrier { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 15)]
        public string shipper_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string contact_shipper { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 15)]
        public string veh_num { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50)]
        public string route { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? value_amount { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 15)]
        public string value_units { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public DateTime? pickup_date { get; set; }
        /// <summary>
        /// The ship-to block mirrors the customer block field for field: a 60-character name, four
        /// 50-character address parts, then city, state, zip, county and country.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 60)]
        public string ship_name { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "ship_addr##1")]
        public string ship_addr__1 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "ship_addr##2")]
        public string ship_addr__2 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "ship_addr##3")]
        public string ship_addr__3 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "ship_addr##4")]
        public string ship_addr__4 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string ship_city { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 5)]
        public string ship_state { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 10)]
        public string ship_zip { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string ship_county { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string ship_country { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string waybill { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? freight_charges { get; set; }
        /// <summary>
        /// Length 1, so this column and cod_method each hold a single character.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 1)]
        public string freight_method { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 1)]
        public string cod_method { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? cod_amount { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? cod_fee { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public decimal? total_charges { get; set; }
        /// <summary>
        /// Typed byte? rather than bool, so the value is a small integer from 0 to 255, or null.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? asn_usage { get; set; }
        /// <summary>
        /// The invoicee block repeats the same lengths as the customer and ship-to blocks.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 60)]
        public string invoicee_name { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "invoicee_addr##1")]
        public string invoicee_addr__1 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "invoicee_addr##2")]
        public string invoicee_addr__2 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "invoicee_addr##3")]
        public string invoicee_addr__3 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 50, Name = "invoicee_addr##4")]
        public string invoicee_addr__4 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string invoicee_city { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 5)]
        public string invoicee_state { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 10)]
        public string invoicee_zip { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string invoicee_county { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 30)]
        public string invoicee_country { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 25)]
        public string cust_phone { get; set; }
        /// <summary>
        /// Two 70-character instruction parts, mapped to special_inst##1 and special_inst##2 by the
        /// same renaming rule as the address parts.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn(Length = 70, Name = "special_inst##1")]
        public string special_inst__1 { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn(Length = 70, Name = "special_inst##2")]
        public string special_inst__2 { get; set; }
        /// <summary>
        /// Like asn_usage, these flags are byte? values, not booleans.
        /// </summary>
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? NoteExistsFlag { get; set; }
        [Entity.Dynamic.Attributes.CommonColumn]
        public byte? InWorkflow { get; set; }
    }
}
