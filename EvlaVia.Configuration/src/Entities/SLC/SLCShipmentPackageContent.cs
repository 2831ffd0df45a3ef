/*
 * Joins one content line to a shipment, a package and a shipment detail through three non-nullable
 * keys, each 0 until set. ShipQty and LineNumber are nullable decimals, so fractional values and
 * null both fit.
 */
namespace EvlaVia.Configuration.Entities.SLC
{
    using System;
    
    public class SLCShipmentPackageContent
    {
        public long Id { get; set; }
        public long SLCShipmentInformation_Id { get; set; }
        public int SLCShipmentPackage_Id { get; set; }
        public long SLCShipmentDetail_Id { get; set; }
        public Nullable<decimal> ShipQty { get; set; }
        public string PartNumber { get; set; }
        public Nullable<decimal> LineNumber { get; set; }
        public string OrderId { get; set; }
    
        public virtual SLCShipmentDetail SLCShipmentDetail { get; set; }
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
        public virtual SLCShipmentPackage SLCShipmentPackage { get; set; }
    }
}
