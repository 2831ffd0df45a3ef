using System;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// FailedAutoShip
    /// </summary>   
	public class FailedAutoShip
    {        
        /// <summary>
        /// int
        /// </summary>        
        public Int64 Id { get; set; }
        /// <summary>
        /// nvarchar(MAX)
        /// </summary>        
        public string ShipRequestJson { get; set; }
        /// <summary>
        /// nvarchar(MAX)
        /// </summary>        
        public string OrdersJson { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>        
        public string OrderId { get; set; }
        /// <summary>
        /// nvarchar(MAX)
        /// </summary>        
        public string ErrorMessage { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>        
        public string ErrorType { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>        
        public string Status { get; set; }
        /// <summary>
        /// int
        /// </summary>        
        public int? Attempts { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>        
        public string PCName { get; set; }
        /// <summary>
        /// nvarchar(50)
        /// </summary>        
        public string ProcessingByPCName { get; set; }
        /// <summary>
        /// datetime
        /// </summary>        
        public DateTime CreatedDate { get; set; }
        /// <summary>
        /// datetime
        /// </summary>        
        public DateTime? UpdatedDate { get; set; }
    }
}
