using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web.Script.Serialization;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// Order details
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Table("OrderDetail")]
    public class OrderDetail : ConfigBaseEntity
    {
        /// <summary>
        /// Order detail Id
        /// </summary>
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// ShipRequest Id
        /// </summary>
        public long? ShipRequest_Id { get; set; }
        /// <summary>
        /// Order Id
        /// </summary>
        public int Order_Id { get; set; }

        /// <summary>
        /// AltPrice
        /// </summary>
        [StringLength(50)]
        public string AltPrice { get; set; }

        /// <summary>
        /// Back order quantity
        /// </summary>
        [StringLength(50)]
        public string BackOrderQty { get; set; }

        /// <summary>
        /// Bin no
        /// </summary>
        [StringLength(50)]
        public string Bin { get; set; }

        /// <summary>
        /// Case code
        /// </summary>
        [StringLength(50)]
        public string CaseCode { get; set; }

        /// <summary>
        /// Case height
        /// </summary>
        public decimal? CaseHeight { get; set; }

        /// <summary>
        /// Case length
        /// </summary>
        public decimal? CaseLength { get; set; }

        /// <summary>
        /// Case weight
        /// </summary>
        public decimal? CaseWeight { get; set; }

        /// <summary>
        /// Case width
        /// </summary>
        public decimal? CaseWidth { get; set; }

        /// <summary>
        /// Customer part number
        /// </summary>
        [StringLength(50)]
        public string CusPartNumber { get; set; }

        [StringLength(50)]
        public string Ecc1 { get; set; }

        [StringLength(50)]
        public string Ecc2 { get; set; }

        [StringLength(50)]
        public string Ecc3 { get; set; }

        [StringLength(50)]
        public string Ecc4 { get; set; }

        [StringLength(50)]
        public string Ecc5 { get; set; }

        /// <summary>
        /// Freight charge
        /// </summary>
        [StringLength(50)]
        public string FreightCharge { get; set; }

        /// <summary>
        /// Hazardous code
        /// </summary>
        [StringLength(50)]
        public string HazardousCode { get; set; }

        /// <summary>
        /// Hazardous type
        /// </summary>
        [StringLength(50)]
        public string HazardousType { get; set; }

        /// <summary>
        /// Hazardous uom
        /// </summary>
        [StringLength(50)]
        public string HazardousUom { get; set; }

        /// <summary>
        /// Hazmat custom 1
        /// </summary>
        [StringLength(50)]
        public string HazmatCustom1 { get; set; }

        /// <summary>
        /// Hazmat custom 2
        /// </summary>
        [StringLength(50)]
        public string HazmatCustom2 { get; set; }

        /// <summary>
        /// Height
        /// </summary>
        public decimal? Height { get; set; }

        /// <summary>
        /// Initialize line no
        /// </summary>
        [StringLength(50)]
        public string InitLineNumber { get; set; }

        /// <summary>
        /// Is case
        /// </summary>
        public bool IsCase { get; set; }

        /// <summary>
        /// Is freight charge
        /// </summary>
        public bool IsFreightCharge { get; set; }

        /// <summary>
        /// Is Hazardous
        /// </summary>
        public bool IsHazardous { get; set; }

        /// <summary>
        /// Is item lot no required
        /// </summary>
        public bool IsItemLotNoReq { get; set; }

        /// <summary>
        /// Is item serial no required
        /// </summary>
        public bool IsItemSerialNoReq { get; set; }

        /// <summary>
        /// Is kit
        /// </summary>
        public bool IsKit { get; set; }

        /// <summary>
        /// Is misc charge
        /// </summary>
        public bool IsMiscCharge { get; set; }

        /// <summary>
        /// Is service charge
        /// </summary>
        public bool IsServiceCharge { get; set; }

        /// <summary>
        /// Is taxable
        /// </summary>
        public bool IsTaxable { get; set; }

        /// <summary>
        /// Item cost
        /// </summary>
        [StringLength(50)]
        public string ItemCost { get; set; }

        /// <summary>
        /// Item custom 1
        /// </summary>
        [StringLength(50)]
        public string ItemCustom1 { get; set; }

        /// <summary>
        /// Item custom 2
        /// </summary>
        [StringLength(50)]
        public string ItemCustom2 { get; set; }

        /// <summary>
        /// Item custom 3
        /// </summary>
        [StringLength(50)]
        public string ItemCustom3 { get; set; }

        /// <summary>
        /// Item custom 4
        /// </summary>
        [StringLength(50)]
        public string ItemCustom4 { get; set; }

        /// <summary>
        /// Item custom 5
        /// </summary>
        [StringLength(50)]
        public string ItemCustom5 { get; set; }

        /// <summary>
        /// Item discounted price
        /// </summary>
        public decimal? ItemDiscPrice { get; set; }

        /// <summary>
        /// Item packaging type
        /// </summary>
        [StringLength(50)]
        public string ItemPackagingType { get; set; }

        /// <summary>
        /// Item price
        /// </summary>
        public decimal? ItemPrice { get; set; }

        /// <summary>
        /// Item price code
        /// </summary>
        [StringLength(50)]
        public string ItemPriceCode { get; set; }

        /// <summary>
        /// Item ship class
        /// </summary>
        public decimal? ItemShipClass { get; set; }

        /// <summary>
        /// Item Uom
        /// </summary>
        [StringLength(50)]
        public string ItemUom { get; set; }

        /// <summary>
        /// Item Volume
        /// </summary>
        [StringLength(50)]
        public string ItemVolume { get; set; }

        /// <summary>
        /// Item weight
        /// </summary>
        [StringLength(50)]
        public string ItemWeight { get; set; }

        /// <summary>
        /// Kit type
        /// </summary>
        [StringLength(50)]
        public string KitType { get; set; }

        /// <summary>
        /// Length
        /// </summary>
        public decimal? Length { get; set; }

        /// <summary>
        /// Line no
        /// </summary>
        [StringLength(50)]
        public string LineNumber { get; set; }

        /// <summary>
        /// Line type
        /// </summary>
        [StringLength(50)]
        public string LineType { get; set; }

        /// <summary>
        /// Manu country code
        /// </summary>
        [StringLength(50)]
        public string ManuCountryCode { get; set; }

        [StringLength(50)]
        public string Nafta1 { get; set; }

        [StringLength(50)]
        public string Nafta2 { get; set; }

        [StringLength(50)]
        public string Nafta3 { get; set; }

        [StringLength(50)]
        public string Nafta4 { get; set; }

        [StringLength(50)]
        public string Nafta5 { get; set; }

        /// <summary>
        /// Order quantity
        /// </summary>
        [StringLength(50)]
        public string OrderQty { get; set; }

        /// <summary>
        /// Part desc
        /// </summary>
        [StringLength(50)]
        public string PartDesc { get; set; }

        /// <summary>
        /// Part number
        /// </summary>
        [StringLength(50)]
        public string PartNumber { get; set; }

        /// <summary>
        /// Product class
        /// </summary>
        [StringLength(50)]
        public string ProductClass { get; set; }

        /// <summary>
        /// Ship qty
        /// </summary>
        [StringLength(50)]
        public string ShipQty { get; set; }

        /// <summary>
        ///SKU
        /// </summary>
        [StringLength(50)]
        public string Sku { get; set; }

        /// <summary>
        /// Special handling flag
        /// </summary>
        [StringLength(50)]
        public string SpecialHandlingFlag { get; set; }

        /// <summary>
        /// Sys_MConvFactOrdUm
        /// </summary>
        [StringLength(50)]
        public string SYS_MConvFactOrdUm { get; set; }

        /// <summary>
        /// Sys_MDiscValFlag
        /// </summary>
        [StringLength(50)]
        public string SYS_MDiscValFlag { get; set; }

        /// <summary>
        /// Sys_MDiscValue
        /// </summary>
        [StringLength(50)]
        public string SYS_MDiscValue { get; set; }

        /// <summary>
        /// Sys_MFstTaxCode
        /// </summary>
        [StringLength(50)]
        public string SYS_MFstTaxCode { get; set; }

        /// <summary>
        /// Sys_MItemDisc1
        /// </summary>
        [StringLength(50)]
        public string SYS_MItemDisc1 { get; set; }

        /// <summary>
        /// Sys_MItemDisc2
        /// </summary>
        [StringLength(50)]
        public string SYS_MItemDisc2 { get; set; }

        /// <summary>
        /// Sys_MItemDisc3
        /// </summary>
        [StringLength(50)]
        public string SYS_MItemDisc3 { get; set; }

        /// <summary>
        /// Sys_MMulDivPrcFct
        /// </summary>
        [StringLength(50)]
        public string SYS_MMulDivPrcFct { get; set; }

        /// <summary>
        /// Sys_MPriceUom
        /// </summary>
        [StringLength(50)]
        public string SYS_MPriceUom { get; set; }

        /// <summary>
        /// Sys_NComment
        /// </summary>
        [StringLength(500)]
        public string SYS_NComment { get; set; }

        /// <summary>
        /// Sys_NCommentFromLin
        /// </summary>
        [StringLength(50)]
        public string SYS_NCommentFromLin { get; set; }

        /// <summary>
        /// Sys_NCommentTextTyp
        /// </summary>
        [StringLength(50)]
        public string SYS_NCommentTextTyp { get; set; }

        /// <summary>
        /// Sys_NCommentType
        /// </summary>
        [StringLength(50)]
        public string SYS_NCommentType { get; set; }

        /// <summary>
        /// Tariff code
        /// </summary>
        [StringLength(50)]
        public string TariffCode { get; set; }

        /// <summary>
        /// Tax code
        /// </summary>
        [StringLength(50)]
        public string TaxCode { get; set; }

        /// <summary>
        /// Total line cost
        /// </summary>
        public decimal? TotalLineCost { get; set; }

        /// <summary>
        /// Total line charge
        /// </summary>
        public decimal? TotalLineCharge { get; set; }

        /// <summary>
        /// Traceable flag
        /// </summary>
        [StringLength(50)]
        public string TraceableFlag { get; set; }

        /// <summary>
        /// Upc code
        /// </summary>
        [StringLength(50)]
        public string UpcCode { get; set; }

        /// <summary>
        /// Warehouse
        /// </summary>
        [StringLength(50)]
        public string Warehouse { get; set; }

        /// <summary>
        /// Width
        /// </summary>
        public decimal? Width { get; set; }

        /// <summary>
        /// Counry of origin
        /// </summary>
        [StringLength(50)]
        public string CountryOfOrigin { get; set; }

        /// <summary>
        /// NMFC
        /// </summary>
        [StringLength(50)]
        public string NMFC { get; set; }

        /// <summary>
        /// Is hazardous
        /// </summary>
        public bool IsHazMat { get; set; }

        /// <summary>
        /// Is hazardous Ormd
        /// </summary>
        public bool IsHazMatOrmd { get; set; }

        /// <summary>
        /// Hazardous code
        /// </summary>
        [StringLength(50)]
        public string HazMatCode { get; set; }

        /// <summary>
        /// Hazardous desc
        /// </summary>
        [StringLength(50)]
        public string HazMatDesc { get; set; }

        /// <summary>
        /// Hazardous uom
        /// </summary>
        [StringLength(50)]
        public string HazMatUom { get; set; }

        /// <summary>
        /// Hazardous qty
        /// </summary>
        public decimal? HazMatQty { get; set; }

        /// <summary>
        /// Freight class
        /// </summary>
        [StringLength(50)]
        public string FreightClass { get; set; }

        public bool IsShipable { get; set; }

        [StringLength(200)]
        public string AltDesc { get; set; }

        public bool IsSerialNumberReq { get; set; }
        
        /// <summary>
        /// Is Commodity
        /// </summary>
        public bool IsCommodity { get; set; }

        /// <summary>
        /// BOM flag
        /// </summary>
        [StringLength(1)]
        public string BOMFlag { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        [ForeignKey(nameof(Order_Id))]
        [InverseProperty(nameof(EvlaVia.Configuration.Entities.Order.OrderDetails))]
        [ScriptIgnore]
        public virtual Order Order { get; set; }

        /// <summary>
        /// EvlaVia inventory master
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public EvlaViaInvMaster EvlaViaInvMaster { get; set; }

        /// <summary>
        /// ERP entities
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public List<EvlaViaEntity> ERPEntities { get; set; }

        /// <summary>
        /// OrderedValue
        /// </summary>
        [NotMapped]
        [ScriptIgnore]
        public decimal OrderedValue
        {
            get
            {
                if (!ItemDiscPrice.HasValue)
                {
                    return decimal.Zero;
                }

                return ItemDiscPrice.Value * Convert.ToDecimal(OrderQty);
            }
        }

        /// <summary>
        /// AddToShipRequest
        /// </summary>
        public void AddToShipRequest(ShipRequest shipRequest)
        {
            shipRequest.AddObjectAtCurrentIteration("OrderDetail", this);
            if(ERPEntities is null)
            {
                return;
            }

            foreach(var ERPEntity in ERPEntities)
            {
                if(ERPEntity is null)
                {
                    continue;
                }

                shipRequest.AddObjectAtCurrentIteration(ERPEntity.EntityName, ERPEntity.EntityObject, EvlaViaEntityType.ERP);
            }
        }

        /// <summary>
        /// Clone
        /// </summary>
        public OrderDetail Clone()
        {
            return (OrderDetail)this.MemberwiseClone();
        }
    }
}
