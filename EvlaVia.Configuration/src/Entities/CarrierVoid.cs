using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("CarrierVoid")]
    public class CarrierVoid
    {
        [Key]
        public long Id { get; set; }
        [StringLength(500)]
        public string TrackingNumber { get; set; }
        [StringLength(500)]
        public string MasterTrackingNumber { get; set; }
        public bool IsVoid { get; set; }
        [StringLength(50)]
        public string ShipDate { get; set; }
        [StringLength(50)]
        public string ParentOrderId { get; set; }
        [StringLength(1000)]
        public string MultiOrderId { get; set; }
        public double? PublishedFreightCharge { get; set; }
        public double? NegotiatedFreightCharge { get; set; }
        public double? ParActualWeight { get; set; }
        public bool IsProcessed { get; set; }
        [StringLength(100)]
        public string CarrierServiceName { get; set; }
    }
}
