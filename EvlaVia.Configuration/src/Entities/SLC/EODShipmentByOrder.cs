using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Entities.SLC
{
    /// <summary>
    /// EODShipmentByOrder
    /// </summary>
    [Serializable]
    public class EODShipmentByOrder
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
        public string SalesOrder { get; set; }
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
        /// nvarchar(200)
        /// </summary>
        public string CarrierName { get; set; }
        /// <summary>
        /// nvarchar(200)
        /// </summary>
        public string CarrierServiceName { get; set; }
        /// <summary>
        /// datetime
        /// </summary>
        public Nullable<DateTime> OrderDate { get; set; }
        /// <summary>
        /// datetime
        /// </summary>
        public Nullable<DateTime> ReqShipDate { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string CustomerNumber { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string PoNumber1 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string ShipViaDesc { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string ShipViaCode { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Salesperson { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string SpecialInstructions { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string InvoiceTerms { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string Warehouse { get; set; }
        /// <summary>
        /// nvarchar(30)
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// nvarchar(40)
        /// </summary>
        public string ShipAddress1 { get; set; }
        /// <summary>
        /// nvarchar(40)
        /// </summary>
        public string ShipAddress2 { get; set; }
        /// <summary>
        /// nvarchar(40)
        /// </summary>
        public string ShipAddress3 { get; set; }
        /// <summary>
        /// nvarchar(40)
        /// </summary>
        public string ShipAddress4 { get; set; }
        /// <summary>
        /// nvarchar(200)
        /// </summary>
        public string ShipAddress5 { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>
        public string ShipCountry { get; set; }
        /// <summary>
        /// nvarchar(30)
        /// </summary>
        public string ShipPostalCode { get; set; }
        /// <summary>
        /// nvarchar(30)
        /// </summary>
        public string OrderGLCode { get; set; }
        /// <summary>
        /// nvarchar(30)
        /// </summary>
        public string FreightPayTerms { get; set; }
        /// <summary>
        /// nvarchar(70)
        /// </summary>
        public string OrderComment { get; set; }
        /// <summary>
        /// nvarchar(25)
        /// </summary>
        public string Telephone1 { get; set; }
        /// <summary>
        /// nvarchar(25)
        /// </summary>
        public string Telephone2 { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public Nullable<Boolean> IsTaxExempt { get; set; }
        /// <summary>
        /// nvarchar(25)
        /// </summary>
        public string TaxIdNumber { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom1 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom2 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom3 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom4 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom5 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom6 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom7 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom8 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom9 { get; set; }
        /// <summary>
        /// nvarchar(100)
        /// </summary>
        public string Custom10 { get; set; }

        public List<EODShipmentDetail> EODShipmentDetailList { get; set; } = new List<EODShipmentDetail>();
    }
}
