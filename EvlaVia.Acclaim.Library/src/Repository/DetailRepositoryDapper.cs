using System;
using System.Collections.Generic;
using System.Linq;
using EvlaVia.Acclaim.Library.Repository;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Entities;
using EvlaVia.Common.Enums;
using static EvlaVia.Configuration.Config;
using EvlaVia.Helpers.Dynamic;
using Dapper;
using System.Data;
using System.Data.Odbc;

namespace EvlaVia.Acclaim.Library.Repository
{
    public class DetailRepositoryDapper
    {
        private string dbUser = "EVMETEC.";
        internal HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, string shipNumber, Order order)
        {
            var newOrderLines = new List<dynamic>();
            var newOrderDesc = new List<dynamic>();
            var items = new List<dynamic>();
            var ordShips = GetDetailsByOrderId(orderId, shipNumber);
            newOrderLines = GetOrderLinesByOrderId(orderId);
            newOrderDesc = LoadOrderDescByOrderId(orderId);
            items = LoadItemsByOrderId(orderId);
            var orderDetails = new HashSet<OrderDetail>();

            foreach (var ordShip in ordShips)
            {
                Int16 slotNumber = GetShipNumber_Slot(ordShip, shipNumber);
                if (slotNumber != 0)
                {
                    var newOrderLine = newOrderLines.FirstOrDefault(p => p.LINE_NUMBER == ordShip.LINE_NUMBER);
                    var newOrderDes = newOrderDesc.FirstOrDefault(p => p.LINE_NUMBER == ordShip.LINE_NUMBER);
                    var value = (ordShip as IDictionary<string, object>).FirstOrDefault(p => p.Key == string.Format("SHIP_DETAIL_SHIP_QTY@{0}", slotNumber)).Value;
                    decimal orderQty;
                    if (value != null && decimal.TryParse(value.ToString(), out orderQty) && orderQty != 0)
                    {
                        var orderDetail = new OrderDetail();
                        orderDetail.ERPEntities = new List<EvlaViaEntity>();
                        orderDetail.LineNumber = Convert.ToString(ordShip.LINE_NUMBER);
                        orderDetail.LineType = "";
                        orderDetail.PartNumber = newOrderLine != null ? newOrderLine.ITEM_CODE : null;
                        orderDetail.PartDesc = newOrderLine != null ? newOrderLine.DESC1 : null;
                        var itemPrice = (ordShip as IDictionary<string, object>).FirstOrDefault(p => p.Key == string.Format("SHIP_DETAIL_EXT_PRICE@{0}", slotNumber)).Value;
                        var itemCost = (ordShip as IDictionary<string, object>).FirstOrDefault(p => p.Key == string.Format("SHIP_DETAIL_EXT_COST@{0}", slotNumber)).Value;
                        if (itemPrice != null)
                        {
                            orderDetail.ItemPrice = Convert.ToDecimal(itemPrice);
                        }
                        if(itemCost != null)
                        {
                            orderDetail.ItemCost = itemCost.ToString();
                        }
                        orderDetail.ShipQty = Convert.ToString(value.ToString());
                        orderDetail.OrderQty = newOrderLine != null ? Convert.ToString(newOrderLine.ORD_QTY) : null;
                        orderDetail.TaxCode = "";
                        orderDetail.CusPartNumber = orderDetail.PartNumber;
                        orderDetail.ItemWeight = newOrderLine != null ? Convert.ToString(newOrderLine.UT_WEIGHT) : null;
                        orderDetail.AltPrice = orderDetail.ItemPrice.HasValue ? orderDetail.ItemPrice.Value.ToString() : null;
                        orderDetail.ItemDiscPrice = orderDetail.ItemPrice;
                        decimal backOrderQty = GetBackOrderQty(ordShip, shipNumber,orderDetail.OrderQty);
                        orderDetail.BackOrderQty = Convert.ToString(backOrderQty);
                        
                        if (orderDetail.ItemDiscPrice != null && decimal.TryParse(orderDetail.ShipQty, out orderQty))
                        {
                            orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice.Value * orderQty;
                        }
                        decimal itemCostValue;
                        if (!String.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out itemCostValue))
                        {
                            orderDetail.TotalLineCost = itemCostValue * (!String.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0.00m);
                        }
                        orderDetail.IsCommodity = true;
                        var record = items.FirstOrDefault(p => p.ITEM_CODE == orderDetail.PartNumber);
                        if (record != null)
                        {
                            var invMaster = new EvlaViaInvMaster();
                            invMaster.StockCode = record.ITEM_CODE;
                            invMaster.Description = record.DESC1;
                            orderDetail.EvlaViaInvMaster = invMaster;
                            var entityInfo = new EvlaViaEntity(EvlaViaEntityType.ERP);
                            entityInfo.EntityName = "item";
                            entityInfo.EntityObject = DynamicEntityHelper.CreateEntityDapper(record);
                            orderDetail.ERPEntities.Add(entityInfo);
                        }
                        var entityInfoSales = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        entityInfoSales.EntityName = "ord_ship";
                        entityInfoSales.EntityObject = DynamicEntityHelper.CreateEntityDapper(ordShip);
                        orderDetail.ERPEntities.Add(entityInfoSales);
                        if (newOrderLine != null)
                        {
                            entityInfoSales = new EvlaViaEntity(EvlaViaEntityType.ERP);
                            entityInfoSales.EntityName = "ord_line";
                            entityInfoSales.EntityObject = DynamicEntityHelper.CreateEntityDapper(newOrderLine);
                            orderDetail.ERPEntities.Add(entityInfoSales);
                        }
                        if (newOrderDes != null)
                        {
                            entityInfoSales = new EvlaViaEntity(EvlaViaEntityType.ERP);
                            entityInfoSales.EntityName = "ord_desc";
                            entityInfoSales.EntityObject = DynamicEntityHelper.CreateEntityDapper(newOrderDes);
                            orderDetail.ERPEntities.Add(entityInfoSales);
                        }
                        orderDetails.Add(orderDetail);
                    }
                }

            }
            return orderDetails;
        }

        private decimal GetBackOrderQty(dynamic ordShip,string shipNumber,string  orderQty)
        {
            decimal shippedQty = 0.00m;
            decimal orderedQty = Convert.ToDecimal(orderQty);
            for (Int16 i = Convert.ToInt16(shipNumber); i > 0; i--)
            {
                Int16 slotNumber = GetShipNumber_Slot(ordShip, i.ToString());
                if (slotNumber != 0)
                {
                    decimal orderQtyAmt;
                    var value = (ordShip as IDictionary<string, object>).FirstOrDefault(p => p.Key == string.Format("SHIP_DETAIL_SHIP_QTY@{0}", slotNumber)).Value;
                    if (value != null && decimal.TryParse(value.ToString(), out orderQtyAmt))
                    {
                        shippedQty = shippedQty + orderQtyAmt;
                    }
                }

            }
            return orderedQty - shippedQty;

        }
        private Int16 GetShipNumber_Slot(dynamic ordShip, string shipNumber)
        {
            Int16 slotNumber = 0;
            for (Int16 i = 1; i <= 8; i++)
            {
                var value = (ordShip as IDictionary<string, object>).FirstOrDefault(p => p.Key == string.Format("SHIP_DETAIL_SHIP_NUMBER@{0}", i)).Value;
                if (value != null && value.ToString() == shipNumber)
                {
                    slotNumber = i;
                    break;
                }
            }
            return slotNumber;
        }
        internal List<dynamic> GetDetailsByOrderId(string orderId, string shipNumber)
        {
            List<dynamic> result = new List<dynamic>();
            using (IDbConnection conn = new OdbcConnection(ERP.Acclaim.GetADONetConnectionString()))
            {
                string query = "Select * from " + dbUser + "ord_ship where ORD_NUMBER = ?prOrderNumber? and SUB_SEQ_NUM in (0,1) and LINE_NUMBER < 5000";
                result = conn.Query<dynamic>(query, new { prOrderNumber = orderId }).ToList();
            }
            return result;
        }

        internal List<dynamic> GetOrderLinesByOrderId(string orderId)
        {
            List<dynamic> result = new List<dynamic>();
            using (IDbConnection conn = new OdbcConnection(ERP.Acclaim.GetADONetConnectionString()))
            {
                string query = "Select * From " + dbUser + "ord_line where ORD_NUMBER = ?prOrderNumber?";
                result = conn.Query<dynamic>(query, new { prOrderNumber = orderId }).ToList();
            }
            return result;
        }

        internal List<dynamic> LoadOrderDescByOrderId(string orderId)
        {
            List<dynamic> result = new List<dynamic>();
            using (IDbConnection conn = new OdbcConnection(ERP.Acclaim.GetADONetConnectionString()))
            {
                string query = "Select * From " + dbUser + "ord_desc where ORD_NUMBER = ?prOrderNumber?";
                result = conn.Query<dynamic>(query, new { prOrderNumber = orderId }).ToList();
            }
            return result;
        }
        internal List<dynamic> LoadItemsByOrderId(string orderId)
        {
            List<dynamic> result = new List<dynamic>();
            using (IDbConnection conn = new OdbcConnection(ERP.Acclaim.GetADONetConnectionString()))
            {
                string query = "Select * From " + dbUser + "item Where ITEM_CODE in (Select ITEM_CODE From " + dbUser +
                    "ord_line where ORD_NUMBER = ?prOrderNumber? and LINE_NUMBER in (Select LINE_NUMBER from " 
                    + "" + dbUser + "ord_ship where ORD_NUMBER = ?prShipOrderNumber? and LINE_NUMBER < 5000))";
                result = conn.Query<dynamic>(query, new { prOrderNumber = orderId, prShipOrderNumber = orderId }).ToList();
            }
            return result;
        }
    }
}
