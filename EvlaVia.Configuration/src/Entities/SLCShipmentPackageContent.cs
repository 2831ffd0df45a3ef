using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    [Table("SLCShipmentPackageContent")]
    public class SLCShipmentPackageContent
    {
        [Key]
        public long Id { get; set; }
        public long? SLCShipmentInformation_Id { get; set; }
        public int SLCShipmentPackage_Id { get; set; }
        public long? SLCShipmentDetail_Id { get; set; }
        public decimal? ShipQty { get; set; }
        [StringLength(50)]
        public string PartNumber { get; set; }
        public decimal? LineNumber { get; set; }
        [StringLength(50)]
        public string OrderId { get; set; }
        [Column]
        [StringLength(2000)]
        public string LotArray
        {
            get
            {
                //null if lotnumbers has zero count
                if (LotQuantities == null) return null;
                if (LotQuantities.Count == 0) return null;
             
                return Newtonsoft.Json.JsonConvert.SerializeObject(LotQuantities);
            }
            set { }
        }
        [Column]
        [StringLength(2000)]
        public string SerialNumberArray
        {
            get
            {
                //null if serial numbers has zero count
                if (SerialNumbers == null) return null;
                if (SerialNumbers.Count() == 0) return null;

                return Newtonsoft.Json.JsonConvert.SerializeObject(SerialNumbers);
            }
            set { }
        }

        //not added to database model
        [NotMapped]
        public Dictionary<string, int> LotQuantities { get; set; }
        //not added to database model
        [NotMapped]
        public string[] SerialNumbers { get; set; }

        [ForeignKey("SLCShipmentDetail_Id")]
        [InverseProperty("SLCShipmentPackageContents")]
        [ScriptIgnore] // will be ignored when the containing class is serialized
        public virtual SLCShipmentDetail SLCShipmentDetail { get; set; }
        [ForeignKey("SLCShipmentInformation_Id")]
        [InverseProperty("SLCShipmentPackageContents")]
        [ScriptIgnore] // will be ignored when the containing class is serialized
        public virtual SLCShipmentInformation SLCShipmentInformation { get; set; }
        [ForeignKey("SLCShipmentPackage_Id")]
        [InverseProperty("SLCShipmentPackageContents")]
        [ScriptIgnore] // will be ignored when the containing class is serialized
        public virtual SLCShipmentPackage SLCShipmentPackage { get; set; }
    }
}
