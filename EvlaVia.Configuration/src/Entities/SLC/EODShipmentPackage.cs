using System;

namespace EvlaVia.Configuration.Entities.SLC
{
	/// <summary>
    /// EODShipmentPackage
    /// </summary>
	
	public class EODShipmentPackage
    {        
        /// <summary>
        /// int
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string UCCId { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string ShipmentId { get; set; }
        /// <summary>
        /// int
        /// </summary>
        public Nullable<Int32> PackageId { get; set; }
        /// <summary>
        /// int
        /// </summary>
        public Nullable<Int64> ShipmentInformation_Id { get; set; }
        /// <summary>
        /// nvarchar(500)
        /// </summary>
        public string TrackingNumber { get; set; }
        /// <summary>
        /// numeric(18, 4)
        /// </summary>
        public Nullable<decimal> Weight { get; set; }
        /// <summary>
        /// numeric(18, 4)
        /// </summary>
        public Nullable<decimal> Length { get; set; }
        /// <summary>
        /// numeric(18, 4)
        /// </summary>
        public Nullable<decimal> Width { get; set; }
        /// <summary>
        /// numeric(18, 4)
        /// </summary>
        public Nullable<decimal> Height { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string CaseNumber { get; set; }
        /// <summary>
        /// int
        /// </summary>
        public Nullable<int> CaseSeqNumber { get; set; }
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
	}
}
