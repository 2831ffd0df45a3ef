using System;

namespace EvlaVia.Common.Models.EOD
{
    /// <summary>
    /// One shipment of a closeout batch, as the closeout details list it
    /// </summary>
    public class EODSiteCloseDetailModel
    {
        public long EODSiteCloseId { get; set; }
        public long ShipmentInformationId { get; set; }
        public string ParentOrderId { get; set; }
        public DateTime? ShipDate { get; set; }
        public string ShipDateStr { get; set; }
        public string TrackingNumber { get; set; }
        public string ProNumber { get; set; }
        public decimal? Weight { get; set; }
        public string CarrierName { get; set; }
        public string BolNumber { get; set; }
        public string Warehouse { get; set; }
        public string LoadId { get; set; }
    }
}
