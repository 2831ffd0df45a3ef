using System;

namespace EvlaVia.Configuration.Entities.SLC
{
    /// <summary>
    /// EODSiteClose
    /// </summary>
    
	public class EODSiteClose
    {        
        /// <summary>
        /// int
        /// </summary>
        public Int64 Id { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string SiteId { get; set; }
        /// <summary>
        /// bit
        /// </summary>
        public bool IsClosing { get; set; }
        /// <summary>
        /// nvarchar(20)
        /// </summary>
        public string StationId { get; set; }
        /// <summary>
        /// datetime
        /// </summary>
        public DateTime InitiatedAt { get; set; }
        public bool IsFormula { get; set; }
        public string FormulaName { get; set; }
    }
}
