using System;
using EvlaVia.Common.Enums;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class LogViewerFilter
    {
        public string Carrier { get; set; }
        public string CustomerNo { get; set; }
        public DestinationType Destination { get; set; }
        public string FormulaName { get; set; }
        public string FromDate { get; set; }
        public long? NoOfShipments { get; set; }
        public string OrderNo { get; set; }
        public OrderType OrderType { get; set; }
        public ShipmentType Shipment { get; set; }
        public bool ShowOnlyCompletedShipment { get; set; }
        public string Status { get; set; }
        public string ToDate { get; set; }
        public string Filter { get; set; }
        public string SiteName { get; set; }
        public string Stations { get; set; }
    }
}
