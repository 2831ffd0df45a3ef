using System;

namespace EvlaVia.Configuration.Entities.SLC
{
    /// <summary>
    /// EODSiteCloseDetail
    /// </summary>	
	public class EODSiteCloseDetail
    {
        /// <summary>
        /// numeric(18, 0)
        /// </summary>
        public decimal Id { get; set; }
        /// <summary>
        /// numeric(18, 0)
        /// </summary>
        public Int64 EODSiteClose_Id { get; set; }
        /// <summary>
        /// numeric(18, 0)
        /// </summary>
        public Int64 EODShipmentInformation_Id { get; set; }
    }
}
