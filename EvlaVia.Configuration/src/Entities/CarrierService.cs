using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvlaVia.Configuration.Entities
{
    [Table("CarrierService")]
    public class CarrierService : ConfigBaseEntity
    {
        [Key]
        public int Id { get; set; }
        [StringLength(50)]
        public string Carrier { get; set; }
        [StringLength(200)]
        public string ServiceName { get; set; }
        [StringLength(200)]
        public string ServiceCode { get; set; }
        [StringLength(50)]
        public string ApiServiceId { get; set; }
        [StringLength(50)]
        public string ShipmentType { get; set; }
        [StringLength(50)]
        public string ServiceType { get; set; }
        public bool IsEarlyAM { get; set; }
        public bool IsOffersSatDelivery { get; set; }
        public bool IsOffersSunDelivery { get; set; }
        public bool IsCrossBorder { get; set; }
        public short? GuaranteedDays { get; set; }
        public virtual ICollection<CarrierMatch> CarrierMatches { get; set; }
    }
}
