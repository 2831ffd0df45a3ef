using System;
using System.Collections.Generic;

namespace EvlaVia.Configuration.Models
{
    public class ShipRequestModel
    {
        public string Carrier { get; set; }
        public int? CompanyId { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedDateStr { get; set; }
        public string CustomerNumber { get; set; }
        public string ErrorMessage { get; set; }
        public int? GroupId { get; set; }
        public long Id { get; set; }
        public bool IsAutomatedShipping { get; set; }
        public bool IsInternational { get; set; }
        public bool IsMultiOrder { get; set; }
        public int? NumberOfParcels { get; set; }
        public int? PCId { get; set; }
        public string ParentOrderId { get; set; }
        public string ServiceName { get; set; }
        public long? ShipRequest_Id { get; set; }
        public long? SiteId { get; set; }
        public string Status { get; set; }
        public string IsInternationalStr { get; set; }
        public string IsMultiOrderStr { get; set; }
        public string ShipRequest_Id_Str { get; set; }
    }
}
