using System;

namespace EvlaVia.Configuration.Entities.SLC
{
    /// <summary>
    /// EODShipmentDetail
    /// </summary>
    [Serializable]
    public class EODShipmentDetail
    {
        /// <summary>
        /// int
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// int
        /// </summary>
        public Int64 ShipmentInformation_Id { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string ParentOrderId { get; set; }
        /// <summary>
        /// datetime
        /// </summary>
        public Nullable<DateTime> ShipDate { get; set; }
        /// <summary>
        /// numeric(18, 0)
        /// </summary>
        public decimal LineNumber { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string LineType { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string PartNumber { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string CusPartNumber { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string PartDesc { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string SKU { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Warehouse { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> OrderQty { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ShipQty { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> BackOrderQty { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ItemPrice { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ItemDiscPrice { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ItemCost { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string ItemUom { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string ItemShipClass { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ItemWeight { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> ItemVolume { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> TotalLineCharge { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string TariffCode { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string TaxCode { get; set; }
        /// <summary>
        /// decimal(18, 4)
        /// </summary>
        public Nullable<decimal> TotalLineCost { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string CountryOfOrigin { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string NMFC { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string FreightClass { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public Nullable<Boolean> IsSerialNumberReq { get; set; }
        /// <summary>
        /// nvarchar(1)
        /// </summary>
        public string BOMFlag { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string ProductClass { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public Nullable<Boolean> IsTaxable { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom1 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom2 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom3 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom4 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom5 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom6 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom7 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom8 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom9 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Custom10 { get; set; }
    }
}
