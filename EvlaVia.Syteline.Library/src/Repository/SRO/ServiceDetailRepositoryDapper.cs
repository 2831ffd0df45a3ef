/*
 * Turns one Syteline service order into a set of order detail lines by reading SQL Server tables
 * through Dapper. LoadOrderDetailsBySalesOrder first loads the order's material transactions, item
 * rows and item category rows in three queries. It then maps each transaction to an OrderDetail
 * and runs two more queries per line for the customer part number and the contract price. Every
 * query opens and disposes its own SqlConnection built from the configured ADO.NET connection
 * string. The table names depend on Config.ERP.Syteline.Version: version Nine reads the "_mst"
 * tables and any other version reads the plain names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers.Dynamic;
using System.Data.SqlClient;
using System.Data;
using EvlaVia.Common.Enums;
using Dapper;

namespace EvlaVia.Syteline.Library.Repository.SRO
{
    /// <summary>
    /// Service-order variant of DetailRepositoryDapper, reading material transactions in place of
    /// sales order lines.
    /// </summary>
    public class ServiceDetailRepositoryDapper : DetailRepositoryDapper 
    {
        /// <summary>
        /// The orderId is used as the service order number in every query. The order supplies only
        /// the customer number for the per-line lookups.
        /// </summary>
        internal override HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order)
        {
            List<dynamic> dynamicEntities = new List<dynamic>();

            List<dynamic> lstItem = new List<dynamic>();
            List<dynamic> lstItemCategory = new List<dynamic>();

            // Item and category rows are fetched once for the whole order and matched in memory
            // below, so the number of queries for them does not grow with the line count.
            var lstTransType = GetDetailByOrderId(orderId);
            lstItem = LoadItemsByOrderId( orderId);
            lstItemCategory =  LoadItemsCategoryByOrderId(orderId);

            HashSet<OrderDetail> orderDetails = new HashSet<OrderDetail>();

            foreach (var itemDetail in lstTransType)
            {
                decimal qty = 0;
                decimal laOrderQty = 0;
                OrderDetail orderDetail = new OrderDetail() { ERPEntities = new List<EvlaViaEntity>() };
                orderDetail.LineNumber = Convert.ToString(itemDetail.trans_num);
                orderDetail.LineType = itemDetail.trans_type;
                orderDetail.PartNumber = itemDetail.item;
                orderDetail.PartDesc = itemDetail.description;
                orderDetail.ItemPrice = itemDetail.price;
                // OrderQty and ShipQty both come from matl_qty, so BackOrderQty works out to zero:
                // matl_qty 5 gives 5 - 5 = 0.
                orderDetail.OrderQty = Convert.ToString(itemDetail.matl_qty);
                orderDetail.ItemCost = Convert.ToString(itemDetail.price);
                orderDetail.CusPartNumber = GetCustomerPartNumber(order.CustomerNumber, itemDetail.item);
                orderDetail.ItemUom = itemDetail.u_m;
                orderDetail.ItemWeight = "0.00";
                // GetAltPrice yields 0 when the customer has no contract price for the item, so
                // AltPrice is then "0".
                orderDetail.AltPrice = Convert.ToString(GetAltPrice(order.CustomerNumber, itemDetail.item));
                orderDetail.ShipQty = Convert.ToString(itemDetail.matl_qty);
                orderDetail.ItemDiscPrice = orderDetail.ItemPrice;
                if (decimal.TryParse(orderDetail.OrderQty, out laOrderQty) && decimal.TryParse(orderDetail.ShipQty, out qty))
                {
                    orderDetail.BackOrderQty = Convert.ToString(laOrderQty - qty);
                }
                // Example: a price of 12.50 with ShipQty "4" gives a TotalLineCharge of 50.00. A
                // null price leaves TotalLineCharge unset.
                if (orderDetail.ItemDiscPrice.HasValue && decimal.TryParse(orderDetail.ShipQty, out qty))
                {
                    orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice.Value * qty;
                }
                decimal itemCost = 0;
                if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out itemCost))
                {
                    // ItemCost holds the same price as ItemPrice, so TotalLineCost equals
                    // TotalLineCharge whenever both are set.
                    orderDetail.TotalLineCost = itemCost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);
                }

                orderDetail.IsCommodity = true;
                // The item query joins through the service order lines, so one item can appear in
                // several rows. The first match is taken.
                var itemDynamic = lstItem.FirstOrDefault(p => p.item == orderDetail.PartNumber);
                if (itemDynamic != null)
                {
                    EvlaViaEntity itemEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                    itemEntity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_mst" : "item";
                    itemEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(itemDynamic);
                    orderDetail.ERPEntities.Add(itemEntity);
                    orderDetail.TariffCode = itemDynamic.hts_code;

                    EvlaViaInvMaster evlaViaInvMaster = new EvlaViaInvMaster();
                    evlaViaInvMaster.StockCode = itemDynamic.item;
                    evlaViaInvMaster.Description = itemDynamic.description;
                    // The version Nine item query selects country and other versions select
                    // origin. The coalesce uses country and falls back to origin when country is
                    // null.
                    evlaViaInvMaster.CountryOfOrigin = itemDynamic.country ?? itemDynamic.origin;

                    // Category data is attached only when the item row was found, because it is
                    // nested inside that branch.
                    var itemCatDynamic = lstItemCategory.FirstOrDefault(p => p.item == orderDetail.PartNumber);
                    if (itemCatDynamic != null)
                    {
                        evlaViaInvMaster.PartCategory = itemCatDynamic.item_category;

                        EvlaViaEntity itemCatEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        itemCatEntity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_category_item_mst" : "item_category_item";
                        itemCatEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(itemCatDynamic);
                        orderDetail.ERPEntities.Add(itemCatEntity);
                    }

                    orderDetail.EvlaViaInvMaster = evlaViaInvMaster;
                }
                // The raw transaction row is always attached, even when no item row matched. Each
                // detail therefore carries one to three ERP entities.
                EvlaViaEntity itemTransEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                itemTransEntity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "fs_sro_matl_mst" : "fs_sro_matl";
                itemTransEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(itemDetail);
                orderDetail.ERPEntities.Add(itemTransEntity);

                orderDetails.Add(orderDetail);
            }
            return orderDetails;
        }

        /// <summary>
        /// Returns every column of the material transaction rows for the order, limited to posted
        /// rows whose type is 'A'. An order with no such rows yields an empty list and no detail
        /// lines.
        /// </summary>
        internal List<dynamic> GetDetailByOrderId(string orderId)
        {
            List<dynamic> lstTransType = new List<dynamic>();
            string tableTransType = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tableTransType = "fs_sro_matl_mst"; 
            }
            else
            {
                tableTransType = "fs_sro_matl"; 
            }
            // The connection is disposed at the end of the using block. Query buffers all rows
            // into the list before it closes.
            using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                // Only the table name is concatenated, and it always comes from the two fixed
                // literals above. The order number is passed as a parameter.
                var query = "Select * From "+ tableTransType +" where sro_num = @sro_num and Posted = 1 and type = 'A'";
                lstTransType = db.Query<dynamic>(query, new { sro_num = orderId }).ToList();
            }
            return lstTransType;
        }

        /// <summary>
        /// Returns the customer's own part number for the item, or null when itemcust has no row.
        /// If several rows match, ExecuteScalar reads the first column of the first row.
        /// </summary>
        internal string GetCustomerPartNumber(string custNum, string item)
        {
            var partNumber = "";
            string tableName = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tableName = "itemcust_mst";
            }
            else
            {
                tableName = "itemcust";
            }
            using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                var query = string.Format("Select cust_item From {0} where cust_num = @cust_num and item = @item", tableName);
                partNumber = db.ExecuteScalar<string>(query, new { cust_num = custNum, item = item });
            }
            return partNumber;
        }
        /// <summary>
        /// Returns the newest contract price for the customer and item, chosen by sorting on
        /// effect_date descending and taking the top row. Dapper turns a missing row into decimal's
        /// default, 0.
        /// </summary>
        internal decimal GetAltPrice(string custNum, string item)
        {
            decimal altPrice;
            string tableName = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tableName = "itemcustprice_mst";
            }
            else
            {
                tableName = "itemcustprice";
            }
            using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                var query = string.Format("Select Top 1 cont_price From {0} where cust_num = @cust_num and item = @item Order by effect_date Desc",tableName);
                altPrice = db.ExecuteScalar<decimal>(query, new { cust_num = custNum, item = item });
            }
            return altPrice;
        }

        /// <summary>
        /// Returns item rows for every item on the order's service lines. The selected columns
        /// differ by version: Nine adds hts_code and country, while other versions return origin.
        /// </summary>
        internal List<dynamic> LoadItemsByOrderId( string orderId)
        {
            List<dynamic> lstItem = new List<dynamic>();
            string tableItem = "";
            string tableSROLn = "";
            string tableItemInfo = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tableItem = "item_mst";
                tableSROLn = "fs_sro_line_mst";
                // This column list is substituted into the select clause as placeholder {2} of the
                // format string below.
                tableItemInfo = "It.item, It.description, It.country, It.hts_code";
            }
            else
            {
                tableItem = "item";
                tableSROLn = "fs_sro_line";
                tableItemInfo = "It.item, It.description, It.origin";
            }
            using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                var query = string.Format("Select {2} From {0} It Inner Join {1} SroLn ON It.item = SroLn.item where SroLn.sro_num = @sro_num",tableItem,tableSROLn,tableItemInfo);
                lstItem = db.Query<dynamic>(query, new { sro_num =  orderId}).ToList();
            }
            return lstItem;
        }

        /// <summary>
        /// Returns all item_category_item columns for items on the order's service lines. An item
        /// with several categories or lines produces several rows, and the caller uses only the
        /// first.
        /// </summary>
        internal List<dynamic> LoadItemsCategoryByOrderId(string orderId)
        {
            List<dynamic> lstItem = new List<dynamic>();
            string tableSROLn = "";
            string tableItemCategory = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tableSROLn = "fs_sro_line_mst";
                tableItemCategory = "item_category_item_mst";
            }
            else
            {
                tableSROLn = "fs_sro_line";
                tableItemCategory = "item_category_item";
            }
            using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                var query = string.Format(@"Select ItCatIt.* From {0} ItCatIt Inner Join {1} SroLn ON ItCatIt.item = SroLn.item where SroLn.sro_num = @sro_num", tableItemCategory, tableSROLn);
                lstItem = db.Query<dynamic>(query, new { sro_num = orderId }).ToList();
            }
            return lstItem;
        }
    }
}
