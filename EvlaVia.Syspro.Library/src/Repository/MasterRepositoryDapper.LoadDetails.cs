using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvlaVia.Syspro.Library.Repository
{
    public abstract partial class MasterRepositoryDapper
    {
       
        private HashSet<OrderDetail> LoadBySalesOrder(IDbConnection connection, string orderId, Order order, bool isBulkShipment)
        {
            IEnumerable<dynamic> salesOrderLinesRows = new List<dynamic>();
            IEnumerable<dynamic> inventoryRows = new List<dynamic>();

            if(Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
            {
                salesOrderLinesRows = connection.Query("select * from MdnDetail where DispatchNote= @dispatchNote", new { dispatchNote = orderId }).ToList();
                inventoryRows = connection.Query(@"select * from InvMaster im inner join MdnDetail md on im.StockCode=md.MStockCode where md.DispatchNote= @dispatchNote and im.StockCode <> ''", new { dispatchNote = orderId }).ToList();
            }
            else
            {
                salesOrderLinesRows = connection.Query("select * from SorDetail where SalesOrder= @salesOrder", new { salesOrder = orderId }).ToList();
                inventoryRows = connection.Query(@"select * from InvMaster im inner join SorDetail sd on im.StockCode=sd.MStockCode where sd.SalesOrder= @salesOrder and im.StockCode <> ''", new { salesOrder = orderId }).ToList();
            }

            var orderDetails = new HashSet<OrderDetail>();

            foreach (var p in salesOrderLinesRows)
            {
                var orderDetail = new OrderDetail
                {
                    ERPEntities = new List<EvlaViaEntity>(),
                    LineNumber = Convert.ToString(p.SalesOrderLine),
                    LineType = Convert.ToString(p.LineType),
                    PartNumber = p.MStockCode,
                    PartDesc = p.MStockDes,
                    Warehouse = p.MWarehouse,
                    BackOrderQty = Convert.ToString(p.MBackOrderQty),
                    ItemPrice = p.MPrice,
                    OrderQty = Convert.ToString(p.MOrderQty),
                    ItemCost = Convert.ToString(p.MUnitCost),
                    KitType = Convert.ToString(p.MParentKitType),
                    TraceableFlag = Convert.ToString(p.MTraceableType),
                    TariffCode = p.MTariffCode,
                    BOMFlag = Convert.ToString(p.MBomFlag),
                    SYS_MConvFactOrdUm = Convert.ToString(p.MConvFactOrdUm),
                    SYS_MPriceUom = p.MPriceUom,
                    SYS_MItemDisc1 = Convert.ToString(p.MDiscPct1),
                    SYS_MItemDisc2 = Convert.ToString(p.MDiscPct2),
                    SYS_MItemDisc3 = Convert.ToString(p.MDiscPct3),
                    SYS_MDiscValFlag = Convert.ToString(p.MDiscValFlag),
                    SYS_MDiscValue = Convert.ToString(p.MDiscValue),
                    SYS_MMulDivPrcFct = Convert.ToString(p.MMulDivQtyFct),
                    SYS_NComment = p.NComment,
                    SYS_NCommentFromLin = Convert.ToString(p.NCommentFromLin),
                    SYS_NCommentType = p.NCommentType,
                    SYS_NCommentTextTyp = Convert.ToString(p.NCommentTextTyp),
                    ProductClass = p.MProductClass,
                    TaxCode = Convert.ToString(p.MTaxCode),
                    CusPartNumber = p.MCusSupStkCode,
                    ItemUom = p.MOrderUom,
                    ItemWeight = Convert.ToString(p.MStockUnitMass),
                    ItemVolume = Convert.ToString(p.MStockUnitVol),
                    AltPrice = Convert.ToString(p.MCusRetailPrice),
                    InitLineNumber= Convert.ToString(p.SalesOrderInitLine),

                };
                decimal shipQty = p.MStockQtyToShp == null ? 0 : (decimal)p.MStockQtyToShp;
                if (isBulkShipment && shipQty < 1)
                    continue;
                orderDetail.ShipQty = Convert.ToString(shipQty);

                EvlaViaEntity entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                if (Config.ERP.Syspro.Mode != SysproConfigMode.Dispatch)
                {
                    entity.EntityName = "SorDetailBin";
                    var binRow = connection.Query("select * from SorDetailBin where SalesOrder= @salesOrder and SalesOrderLine= @salesOrderLine"
                       , new { salesOrder = orderId, salesOrderLine = p.SalesOrderLine }).FirstOrDefault();
                    entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(binRow);

                }
                else
                {
                    entity.EntityName = "MdnDetailBin";
                    var binRow = connection.Query("select * from MdnDetailBin where DispatchNote= @dispatchNote and DispatchNoteLine= @dispatchNoteLine"
                            , new { dispatchNote = orderId, dispatchNoteLine = p.DispatchNoteLine }).FirstOrDefault();
                    entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(binRow);
                }

                orderDetail.ERPEntities.Add(entity);
                discountHelper.CalculateDiscount(orderDetail, order);

                decimal itemDiscPrice = 0;
                if (orderDetail.ItemDiscPrice != null && decimal.TryParse(orderDetail.ShipQty, out itemDiscPrice)
                    && (orderDetail.LineType == "1" || orderDetail.LineType == "7"))
                {                       
                    orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice * itemDiscPrice;
                }
                else if (orderDetail.LineType == "4")
                {
                    orderDetail.IsFreightCharge = true;
                    orderDetail.FreightCharge = Convert.ToString(p.NMscChargeValue);
                    orderDetail.TotalLineCharge = p.NMscChargeValue;
                }
                else if (orderDetail.LineType == "5")
                {
                    orderDetail.IsMiscCharge = true;
                    orderDetail.TotalLineCharge = p.NMscChargeValue;
                }
                else
                {
                    orderDetail.TotalLineCharge = 0;
                }

                decimal cost = 0;
                if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out cost))
                    orderDetail.TotalLineCost = cost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);

                orderDetail.IsCommodity = orderDetail.LineType == "1" || orderDetail.LineType == "7";

                var invMasterRow = inventoryRows.FirstOrDefault(inv => inv.StockCode == orderDetail.PartNumber);
                if (invMasterRow != null)
                {
                    orderDetail.EvlaViaInvMaster = new EvlaViaInvMaster
                    {
                        StockCode = invMasterRow.StockCode,
                        Description = invMasterRow.Description,
                        CountryOfOrigin = invMasterRow.CountryOfOrigin,
                        PartCategory = invMasterRow.PartCategory,

                    };
                    orderDetail.ItemCustom1 = invMasterRow.UserField1;

                    EvlaViaEntity invMasterEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                    invMasterEntity.EntityName = "InvMaster";
                    invMasterEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(invMasterRow);
                    orderDetail.ERPEntities.Add(invMasterEntity);

                    var plusData = plusEntityRepository.GetInvMasterPlus(invMasterRow.StockCode);
                    if (plusData != null)
                        orderDetail.ERPEntities.Add(plusData);

                }

                EvlaViaEntity salesOrderLineEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery)
                {
                    salesOrderLineEntity.EntityName = "SorDetail";
                }
                else
                {
                    salesOrderLineEntity.EntityName = "MdnDetail";
                }
                salesOrderLineEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(p);
                orderDetail.ERPEntities.Add(salesOrderLineEntity);
                orderDetails.Add(orderDetail);
            }

            return orderDetails;
            
        }

    }

}
