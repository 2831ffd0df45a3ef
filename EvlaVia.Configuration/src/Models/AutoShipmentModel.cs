using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class AutoShipmentModel
    {
        public int? CompanyId { get; set; }
        public DateTime? EndedAt { get; set; }
        public string EndedAtStr { get; set; }
        public long? Failed { get; set; }
        public string FormulaName { get; set; }
        public int? GroupId { get; set; }
        public int Id { get; set; }
        public bool IsRunning { get; set; }
        public long? NoOfShipments { get; set; }
        public long? NumberOfOrders { get; set; }
        public int? PCId { get; set; }
        public long? SiteId { get; set; }
        public DateTime? StartedAt { get; set; }
        public string StartedAtStr { get; set; }
        public long? Succeeded { get; set; }
    }
}
