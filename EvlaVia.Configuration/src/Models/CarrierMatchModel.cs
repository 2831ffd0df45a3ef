using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class CarrierMatchModel
    {
        public int? CarrierService_Id { get; set; }
        public int? CompanyId { get; set; }
        public int? GroupId { get; set; }
        public int Id { get; set; }
        public bool? IsEarlyAM { get; set; }
        public bool? IsOffersSatDelivery { get; set; }
        public bool? IsOffersSunDelivery { get; set; }
        public string Match { get; set; }
        public int? PCId { get; set; }
        public int? Package_Id { get; set; }
        public string ServiceName { get; set; }
        public long? SiteId { get; set; }
        public bool IsFirstRow { get; set; }
        public bool IsEmptyRow { get; set; }
        public string PackageName { get; set; }
    }
}
