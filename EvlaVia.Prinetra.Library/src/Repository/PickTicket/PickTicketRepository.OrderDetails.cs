using Dapper;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Prinetra.Library.Abstraction;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Prinetra.Library.Repository.PickTicket
{
    partial class PickTicketRepository : OrderRepository
    {
        private void PopulateOrderDetails(SqlConnection connection, Order order, dynamic pickTicket)
        {
            order.OrderDetails = new List<OrderDetail>();
            order.OrderedValue = 0m;
            decimal pickTicketNo = pickTicket.pick_ticket_no;
            string orderNo = pickTicket.order_no;
            string sqlWhereString = string.Format("pick_ticket_no = {0}", pickTicketNo);
            List<dynamic> pickTicketDetails = connection.Query<dynamic>(string.Format("select * from oe_pick_ticket_detail where {0}", sqlWhereString)).ToList();
            List<dynamic> oeLines = connection.Query<dynamic>("select * from oe_line where order_no = @orderNo", new { orderNo }).ToList();
            string companyId = pickTicket.company_id;

            foreach (dynamic pickTicketDetail in pickTicketDetails)
            {
                OrderDetail orderDetail = new OrderDetail();

                orderDetail.ERPEntities = new List<EvlaViaEntity>();

                int inventoryMasterUid = pickTicketDetail.inv_mast_uid;
                var inventoryMaster = connection.Query<dynamic>($"select * from inv_mast where inv_mast_uid = {inventoryMasterUid}").FirstOrDefault();
                var inventoryMasterTrade = connection.Query<dynamic>($"select * from inv_mast_trade where inv_mast_uid = {inventoryMasterUid} and company_id = @companyId", new { companyId }).FirstOrDefault();
                decimal oeLineNo = pickTicketDetail.oe_line_no;
                dynamic oeLine = oeLines.FirstOrDefault(p => p.line_no == oeLineNo);
                
                orderDetail.LineNumber = pickTicketDetail.line_number.ToString();

                if (inventoryMaster != null)
                {
                    orderDetail.PartDesc = inventoryMaster.item_desc;
                    orderDetail.PartNumber = inventoryMaster.item_id;
                    orderDetail.ItemWeight = inventoryMaster.weight == null ? "0" : inventoryMaster.weight.ToString();
                    orderDetail.CaseWeight = inventoryMaster.net_weight;
                    orderDetail.Width = inventoryMaster.width;
                    orderDetail.Length = inventoryMaster.length;
                    orderDetail.Height = inventoryMaster.height;

                    orderDetail.EvlaViaInvMaster = new EvlaViaInvMaster
                    { 
                        StockCode = inventoryMaster.item_id,
                        Description = inventoryMaster.item_desc,
                        CountryOfOrigin = inventoryMaster.country_of_origin_code,                     
                    };

                    EvlaViaEntity inventoryMasterSL = new EvlaViaEntity(EvlaViaEntityType.ERP)
                    {
                        EntityName = "InvMaster",
                        EntityObject = DynamicEntityHelper.CreateEntityDapper(inventoryMaster)
                    };

                    orderDetail.ERPEntities.Add(inventoryMasterSL);
                }

                if (sqlClientHelper.IsTableExists("inv_mast_ud"))
                {
                    dynamic inventoryMasterUD = connection.Query<dynamic>($"select * from inv_mast_ud where inv_mast_uid = {inventoryMasterUid}").FirstOrDefault();
                    if(inventoryMasterUD != null)
                    {
                        EvlaViaEntity inventoryMasterUDSL = new EvlaViaEntity(EvlaViaEntityType.ERP)
                        {
                            EntityName = "inv_mast_ud",
                            EntityObject = DynamicEntityHelper.CreateEntityDapper(inventoryMasterUD)
                        };

                        orderDetail.ERPEntities.Add(inventoryMasterUDSL);
                    }
                }
                
                if (inventoryMasterTrade != null)
                {
                    orderDetail.TariffCode = inventoryMasterTrade.export_tariff_number;
                    EvlaViaEntity inventoryMasterTradeSL = new EvlaViaEntity(EvlaViaEntityType.ERP)
                    {
                        EntityName = "inv_mast_trade",
                        EntityObject = DynamicEntityHelper.CreateEntityDapper(inventoryMasterTrade)
                    };

                    orderDetail.ERPEntities.Add(inventoryMasterTradeSL);
                }
                
                orderDetail.InitLineNumber = pickTicketDetail.oe_line_no.ToString();

                if (pickTicketDetail.qty_requested != null && pickTicketDetail.qty_to_pick != null)
                    orderDetail.BackOrderQty = (pickTicketDetail.qty_requested - pickTicketDetail.qty_to_pick).ToString();

                orderDetail.CusPartNumber = oeLine.customer_part_number;
                orderDetail.ItemUom = pickTicketDetail.unit_of_measure;

                decimal itemCost = 0m;

                bool hasItemCostValue = decimal.TryParse(orderDetail.ItemCost, out itemCost);


                if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && hasItemCostValue)
                    orderDetail.TotalLineCost = itemCost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);

                PerformOrderDetailCalculations(orderDetail, pickTicketDetail, oeLine);
                orderDetail.IsCommodity = true;

                order.OrderDetails.Add(orderDetail);

                EvlaViaEntity pickTicketDetailSL = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "PickTicketDetail",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(pickTicketDetail)
                };

                orderDetail.ERPEntities.Add(pickTicketDetailSL);

                EvlaViaEntity headerLineSL = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "HeaderLine",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(oeLine)
                };

                orderDetail.ERPEntities.Add(headerLineSL);

                if(sqlClientHelper.IsTableExists("oe_line_ud"))
                {
                    dynamic oeLineUD = connection.Query<dynamic>("select * from oe_line_ud where order_no = @orderNo and line_no = @oeLineNo", new { orderNo, oeLineNo }).FirstOrDefault();
                    if (oeLineUD != null)
                    {
                        EvlaViaEntity oeLineUDSL = new EvlaViaEntity(EvlaViaEntityType.ERP)
                        {
                            EntityName = "oe_line_ud",
                            EntityObject = DynamicEntityHelper.CreateEntityDapper(oeLineUD)
                        };

                        orderDetail.ERPEntities.Add(oeLineUDSL);
                    }
                }
            }

            foreach (dynamic oeLine in oeLines)
            {
                decimal unitPrice = oeLine.unit_price != null ? oeLine.unit_price : 0m;
                decimal qtyOrdered = oeLine.qty_ordered != null ? oeLine.qty_ordered : 0m;
                decimal unitSize = oeLine.unit_size != null ? oeLine.unit_size : 1m;

                order.OrderedValue += unitPrice * qtyOrdered / unitSize;
            }
        }
    }
}
