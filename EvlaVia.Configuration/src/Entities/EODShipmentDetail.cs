/*
 * Holds one shipped line of an order: part identifiers, quantities, prices, costs, weight and
 * volume, freight and tax codes, and ten custom fields. EF6 conventions make Id the identity key
 * and name the table EODShipmentDetails, because no attributes are set. A line is tied to its
 * shipment only by the ShipmentInformation_Id value, because no navigation property or
 * relationship is configured.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    public class EODShipmentDetail : ConfigBaseEntity
    {
        public long Id { get; set; }
        public long ShipmentInformation_Id { get; set; }
        public string OrderId { get; set; }
        public string ParentOrderId { get; set; }
        public DateTime? ShipDate { get; set; }
        /// <summary>
        /// Unlike the other numbers here, this decimal cannot be null, so every line has a number,
        /// and it is 0 when unset.
        /// </summary>
        public decimal LineNumber { get; set; }
        public string LineType { get; set; }
        public string PartNumber { get; set; }
        public string CusPartNumber { get; set; }
        public string PartDesc { get; set; }
        public string SKU { get; set; }
        public string Warehouse { get; set; }
        /// <summary>
        /// The order, ship and back-order quantities are each nullable, so an absent quantity stays
        /// null, and this type does not derive one from the others.
        /// </summary>
        public decimal? OrderQty { get; set; }
        public decimal? ShipQty { get; set; }
        public decimal? BackOrderQty { get; set; }
        public decimal? ItemPrice { get; set; }
        public decimal? ItemDiscPrice { get; set; }
        public decimal? ItemCost { get; set; }
        public string ItemUom { get; set; }
        public string ItemShipClass { get; set; }
        public decimal? ItemWeight { get; set; }
        public decimal? ItemVolume { get; set; }
        public decimal? TotalLineCharge { get; set; }
        public string TariffCode { get; set; }
        public string TaxCode { get; set; }
        public decimal? TotalLineCost { get; set; }
        public string CountryOfOrigin { get; set; }
        public string NMFC { get; set; }
        public string FreightClass { get; set; }
        /// <summary>
        /// These flags are nullable, so null keeps "not given" apart from false.
        /// </summary>
        public bool? IsSerialNumberReq { get; set; }
        public string BOMFlag { get; set; }
        public string ProductClass { get; set; }
        public bool? IsTaxable { get; set; }
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }
    }
}
