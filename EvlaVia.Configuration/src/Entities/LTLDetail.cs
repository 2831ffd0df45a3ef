using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("LTLDetail")]
    public class LTLDetail : ConfigBaseEntity
    {
        [Key]
        public long Id { get; set; }
        public long? ShipRequest_Id { get; set; }
        public string OrderId { get; set; }
        public string InitLineNumber { get; set; }
        public string PartNumber { get; set; }
        public string ProductClass { get; set; }
        public string PartDesc { get; set; }
        public string OrderQty { get; set; }
        public string ShipQty { get; set; }
        public string ShipClass { get; set; }
        public string ShipNMFC { get; set; }
        public bool IsHazardous { get; set; }
        public string HazardousUOM { get; set; }
        public string HazardousCode { get; set; }
        public string HazardousType { get; set; }
        public bool IsORMD { get; set; }
        public string HazmatCustom1 { get; set; }
        public string HazmatCustom2 { get; set; }
        public decimal? ItemDiscPrice { get; set; }
        public string ItemUOM { get; set; }
        public string ItemWeight { get; set; }
    }
}
