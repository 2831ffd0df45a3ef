/*
 * Holds per-order header data for a shipment: dates, carrier, customer, ship-to address lines,
 * terms and ten free custom fields. The type has no Table or Key attributes, so EF6 conventions
 * apply. The long Id becomes the identity key, and the table name is the pluralized type name,
 * EODShipmentByOrders. No StringLength is set, so EF applies no length check to these strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    public class EODShipmentByOrder: ConfigBaseEntity
    {
        public long Id { get; set; }
        /// <summary>
        /// This is a plain long that cannot be null, so an unset value saves as 0, and the context
        /// configures no relationship through it.
        /// </summary>
        public long ShipmentInformation_Id { get; set; }
        public string SalesOrder { get; set; }
        public string OrderId { get; set; }
        public string ParentOrderId { get; set; }
        /// <summary>
        /// Nullable, so a missing ship date stays null rather than becoming DateTime.MinValue.
        /// </summary>
        public DateTime? ShipDate { get; set; }
        public string CarrierName { get; set; }
        public string CarrierServiceName { get; set; }
        public DateTime? OrderDate { get; set; }
        public DateTime? ReqShipDate { get; set; }
        public string CustomerNumber { get; set; }
        public string PoNumber1 { get; set; }
        public string ShipViaDesc { get; set; }
        public string ShipViaCode { get; set; }
        public string Salesperson { get; set; }
        public string SpecialInstructions { get; set; }
        public string InvoiceTerms { get; set; }
        public string Warehouse { get; set; }
        public string CustomerName { get; set; }
        public string ShipAddress1 { get; set; }
        public string ShipAddress2 { get; set; }
        public string ShipAddress3 { get; set; }
        public string ShipAddress4 { get; set; }
        public string ShipAddress5 { get; set; }
        public string ShipCountry { get; set; }
        public string ShipPostalCode { get; set; }
        public string OrderGLCode { get; set; }
        public string FreightPayTerms { get; set; }
        public string OrderComment { get; set; }
        public string Telephone1 { get; set; }
        public string Telephone2 { get; set; }
        /// <summary>
        /// Nullable bool, so null means the tax status was not given, which is different from
        /// false.
        /// </summary>
        public bool? IsTaxExempt { get; set; }
        public string TaxIdNumber { get; set; }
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
