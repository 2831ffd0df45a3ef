using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EvlaVia.Configuration.Entities;
using Dapper;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Common.Enums;

namespace EvlaVia.Syspro.Library.Repository
{
    public partial class RmaMasterRepository
    {
        private HashSet<OrderDetail> LoadDetailsByRmaNumber(IDbConnection connection, string rmaNumber, Order order)
        {
            var details = new List<dynamic>();
            var invMasterList = new List<dynamic>();

            details = connection.Query<dynamic>("select * from RmaDetail where RmaNumber= @rmaNumber", new { rmaNumber }).ToList();
            invMasterList = connection.Query<dynamic>("select * from InvMaster im inner join RmaDetail rd on im.StockCode=rd.StockCode where rd.RmaNumber=@rmaNumber and im.StockCode <> ''", new { rmaNumber }).ToList();
            var orderDetails = new HashSet<OrderDetail>();

            foreach (var detail in details)
            {
                var orderDetail = new OrderDetail()
                {
                    ERPEntities = new List<EvlaViaEntity>()
                    {
                    }
                }; ;
                orderDetail.LineNumber = Convert.ToString(detail.RmaLineNumber);
                orderDetail.LineType = Convert.ToString(detail.LineType);
                orderDetail.PartNumber = detail.StockCode;
                orderDetail.PartDesc = detail.CustStock;
                orderDetail.InitLineNumber = Convert.ToString(detail.RmaLineNumber);
                orderDetail.Warehouse = detail.Warehouse;
                string unitQuantity;
                if (!string.IsNullOrWhiteSpace(Convert.ToString((object)detail.UnitQuantity)))
                    unitQuantity = Convert.ToString(detail.UnitQuantity);
                else
                    unitQuantity = "0";
                string qty = Convert.ToString(unitQuantity);
                orderDetail.BackOrderQty = qty;
                orderDetail.ItemPrice = detail.Price;
                orderDetail.OrderQty = Convert.ToString(qty);
                orderDetail.ItemCost = Convert.ToString(detail.UnitCost);
                orderDetail.SYS_MPriceUom = detail.PriceUom;
                orderDetail.SYS_MItemDisc1 = Convert.ToString(detail.LineDiscPct1);
                orderDetail.SYS_MItemDisc2 = Convert.ToString(detail.LineDiscPct2);
                orderDetail.SYS_MItemDisc3 = Convert.ToString(detail.LineDiscPct3);
                orderDetail.SYS_MDiscValFlag = Convert.ToString(detail.LineDiscValFlag);
                orderDetail.SYS_MDiscValue = Convert.ToString(detail.LineDiscValue);
                orderDetail.SYS_MMulDivPrcFct = Convert.ToString(detail.MulDivPrcFct);
                orderDetail.ProductClass = detail.ProductClass;
                orderDetail.TaxCode = Convert.ToString(detail.OrigTax);
                orderDetail.CusPartNumber = detail.StockCode;
                orderDetail.ItemUom = detail.RmaUom;
                orderDetail.ItemWeight = "0";
                orderDetail.AltPrice = Convert.ToString(detail.Price);
                decimal authorizedQty = decimal.Zero;
                if (detail.AuthorizedQty != null)
                    authorizedQty = detail.AuthorizedQty;
                orderDetail.ShipQty = authorizedQty.ToString();

                var evlaViaEntityRmaDetailBin = new EvlaViaEntity(EvlaViaEntityType.Dynamic)
                {
                    EntityName = "RmaDetailBin",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(connection.Query("select * from RmaDetailBin where RmaNumber= @rmaNumber and RmaLineNumber= @rmaLineNumber", new { rmaNumber, detail.RmaLineNumber }).FirstOrDefault())
                };
                orderDetail.ERPEntities.Add(evlaViaEntityRmaDetailBin);

                discountHelper.CalculateDiscount(orderDetail, order);
                decimal ShipQty;

                if (orderDetail.ItemDiscPrice != null && decimal.TryParse(orderDetail.ShipQty, out ShipQty) && (orderDetail.LineType == "1" || orderDetail.LineType == "7"))
                {
                    orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice.Value * ShipQty;
                }
                else if (orderDetail.LineType == "4")
                {
                    orderDetail.IsFreightCharge = true;
                    orderDetail.FreightCharge = Convert.ToString(detail.NMscChargeValue);
                    orderDetail.TotalLineCharge = detail.NMscChargeValue;
                }
                else if (orderDetail.LineType == "5")
                {
                    orderDetail.IsMiscCharge = true;
                    orderDetail.TotalLineCharge = detail.NMscChargeValue;
                }
                else
                {
                    orderDetail.TotalLineCharge = Decimal.Zero;
                }

                decimal ItemCost;
                if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out ItemCost))
                {
                    orderDetail.TotalLineCost = ItemCost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : Decimal.Zero);
                }

                orderDetail.IsCommodity = orderDetail.LineType == "1" || orderDetail.LineType == "7";

                var detailInvMaster = invMasterList.FirstOrDefault(p => p.StockCode == orderDetail.PartNumber);
                if (detailInvMaster != null)
                {
                    var evlaViaInvMaster = new EvlaViaInvMaster()
                    {
                        StockCode = detailInvMaster.StockCode,
                        Description = detailInvMaster.Description,
                        CountryOfOrigin = detailInvMaster.CountryOfOrigin,
                        PartCategory = detailInvMaster.PartCategory,
                    };

                    orderDetail.EvlaViaInvMaster = evlaViaInvMaster;
                    orderDetail.ItemCustom1 = detailInvMaster.UserField1;
                    var invMaster = new EvlaViaEntity(EvlaViaEntityType.Dynamic)
                    {
                        EntityName = "InvMaster",
                        EntityObject = DynamicEntityHelper.CreateEntityDapper(detailInvMaster)
                    };

                    orderDetail.ERPEntities.Add(invMaster);

                    var plusEntity = plusEntityRepository.GetInvMasterPlus(detailInvMaster.StockCode);
                    if (plusEntity != null)
                    {
                        orderDetail.ERPEntities.Add(plusEntity);
                    }
                }

                var evlaViaEntityRmaDetail = new EvlaViaEntity(EvlaViaEntityType.Dynamic)
                {
                    EntityName = "RmaDetail",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(detail)
                };
                orderDetail.ERPEntities.Add(evlaViaEntityRmaDetail);
                orderDetails.Add(orderDetail);
            }

            return orderDetails;
        }
    }
}
