/*
 * Builds shipment detail lines for a sales order from the most recent Syteline pick list, reading
 * the tables directly with Dapper. LoadOrderDetailsBySalesOrder first picks table names by
 * Syteline version. It then loads pick rows, order lines, items and item categories for the order
 * in separate queries and joins them in memory by line and item number. Each matched line is
 * priced, costed and quantified, and the raw rows are attached as ERP entities. Customer part
 * numbers and contract prices are looked up with one query per line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Syteline.Library.Helpers;
using Dapper;

namespace EvlaVia.Syteline.Library.Repository.PickPackShip.Pick
{
    /// <summary>
    /// Shares the table-name fields below across its query methods, so those fields must be filled
    /// before any query runs.
    /// </summary>
    public class PickDetailRepositoryDapper : DetailRepositoryDapper
    {
        /// <summary>
        /// Empty until LoadSytelineTableNames sets them; version Nine uses the "_mst" table names.
        /// </summary>
        string tablePickListRef = "";
        string tableCoItem = "";
        string tableItem = "";
        string tableItemCategory = "";
        string custItem = "";
        string tableItemCust = "";
        string tableItemCustPrice = "";

        /// <summary>
        /// Yields one detail per picked row that has a matching order line; picked rows with no
        /// matching co_line are skipped.
        /// </summary>
        internal override HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order)
        {
            HashSet<OrderDetail> lstOrderDetail = new HashSet<OrderDetail>();
            List<dynamic> lstCoItems = new List<dynamic>();
            List<dynamic> lstItems = new List<dynamic>();
            List<dynamic> lstItemsCategory = new List<dynamic>();

            // Must run before the loaders, because each one builds its SQL from these table-name
            // fields.
            LoadSytelineTableNames();

            var lstPickListRef = GetPickListRefByOrderId(orderId);
            lstCoItems = LoadCoItemsByOrderId(orderId);
            lstItems = LoadItemsByOrderId(orderId);
            lstItemsCategory = LoadItemsCategoryByOrderId(orderId);

            foreach (var pickListRef in lstPickListRef)
            {
                // Pairs the pick row with the order line whose co_line equals the pick's
                // ref_line_suf.
                var coItem = lstCoItems.FirstOrDefault(p => p.co_line == pickListRef.ref_line_suf);
                if (coItem != null)
                {
                    OrderDetail orderDetail = new OrderDetail();
                    orderDetail.ERPEntities = new List<EvlaViaEntity>();

                    orderDetail.LineNumber = Convert.ToString(pickListRef.ref_line_suf);
                    orderDetail.LineType = "";
                    orderDetail.PartNumber = coItem.item;
                    orderDetail.PartDesc = coItem.description;
                    orderDetail.ItemPrice = coItem.price;
                    orderDetail.OrderQty = Convert.ToString(coItem.qty_ordered);
                    orderDetail.ItemCost = Convert.ToString(coItem.cost);
                    orderDetail.TaxCode = coItem.tax_code1 ?? "";
                    // Costs one database query per line; returns null when the customer has no
                    // cross-reference for the item.
                    orderDetail.CusPartNumber = GetCustomerPartNumber(order.CustomerNumber, coItem.item);
                    orderDetail.ItemUom = coItem.u_m ?? "";
                    orderDetail.ItemWeight = Convert.ToString(coItem.unit_weight);
                    // Costs one database query per line; 0 when no contract price exists.
                    orderDetail.AltPrice = Convert.ToString(GetAltPrice(order.CustomerNumber, coItem.item, ref orderDetail));
                    // Ship quantity is the picked quantity, not the ordered quantity.
                    orderDetail.ShipQty = Convert.ToString(pickListRef.qty_picked);

                    // disc is a percentage, for example a price of 10 with disc 15 gives 10 * (1 -
                    // 0.15) = 8.5.
                    orderDetail.ItemDiscPrice = orderDetail.ItemPrice * (1 - coItem.disc / 100);

                    decimal Qty, Price;
                    // Back order is ordered minus picked, for example 10 - 4 = 6, and is left
                    // unset if either text fails to parse.
                    if (decimal.TryParse(orderDetail.OrderQty, out Qty) &&
                        decimal.TryParse(orderDetail.ShipQty, out Price))
                        orderDetail.BackOrderQty = Convert.ToString(Qty - Price);

                    // Line charge uses the discounted price times the picked quantity, for example
                    // 8.5 * 4 = 34.
                    if (orderDetail.ItemDiscPrice != null && decimal.TryParse(orderDetail.ShipQty, out Price))
                        orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice.Value * Price;

                    decimal cost = 0;
                    // Line cost is unit cost times picked quantity, and a blank ship quantity
                    // counts as 0.
                    if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out cost))
                        orderDetail.TotalLineCost = cost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);

                    orderDetail.IsCommodity = true;

                    // Item and category data are optional, so a line whose item is missing still
                    // gets its coitem and pick entities.
                    var item = lstItems.FirstOrDefault(p => p.item == orderDetail.PartNumber);
                    if (item != null)
                    {
                        orderDetail.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP)
                        {
                            EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_mst" : "item",
                            EntityObject = DynamicEntityHelper.CreateEntityDapper(item)
                        });

                        // Reads the column that LoadItemsByOrderId selects for this version:
                        // hts_code for Nine, comm_code otherwise.
                        orderDetail.TariffCode = Config.ERP.Syteline.Version == SytelineVersions.Nine ? item.hts_code : item.comm_code;

                        orderDetail.EvlaViaInvMaster = new EvlaViaInvMaster();
                        orderDetail.EvlaViaInvMaster.StockCode = item.item;
                        orderDetail.EvlaViaInvMaster.Description = item.description;
                        orderDetail.EvlaViaInvMaster.CountryOfOrigin = Config.ERP.Syteline.Version == SytelineVersions.Nine ? item.country : item.Uf_itemMaster_CountryOrigin;

                        // If an item has several category rows, only the first one returned is
                        // used.
                        var itemCategory = lstItemsCategory.FirstOrDefault(p => p.item == orderDetail.PartNumber);
                        if (itemCategory != null)
                        {
                            orderDetail.EvlaViaInvMaster.PartCategory = itemCategory.item_category;

                            orderDetail.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP)
                            {
                                EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_category_item_mst" : "item_category_item",
                                EntityObject = DynamicEntityHelper.CreateEntityDapper(itemCategory)
                            });
                        }
                    }

                    // The order line and pick row are attached to every detail, whatever the item
                    // lookup found.
                    orderDetail.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP)
                    {
                        EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "coitem_mst" : "coitem",
                        EntityObject = DynamicEntityHelper.CreateEntityDapper(coItem)
                    });

                    orderDetail.ERPEntities.Add(new EvlaViaEntity(EvlaViaEntityType.ERP)
                    {
                        EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "pick_list_ref_mst" : "pick_list_ref",
                        EntityObject = DynamicEntityHelper.CreateEntityDapper(pickListRef)
                    });

                    lstOrderDetail.Add(orderDetail);
                }
            }

            return lstOrderDetail;
        }

        private void LoadSytelineTableNames()
        {
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tablePickListRef = "pick_list_ref_mst";
                tableCoItem = "coitem_mst";
                tableItem = "item_mst";
                tableItemCategory = "item_category_item_mst";
                tableItemCust = "itemcust_mst";
                tableItemCustPrice = "itemcustprice_mst";
            }
            else
            {
                tablePickListRef = "pick_list_ref";
                tableCoItem = "coitem";
                tableItem = "item";
                tableItemCategory = "item_category_item";
                tableItemCust = "itemcust";
                tableItemCustPrice = "itemcustprice";
            }
        }

        /// <summary>
        /// Looks up the highest pick_list_id for the order, then returns only that list's rows with
        /// qty_picked above zero.
        /// </summary>
        internal List<dynamic> GetPickListRefByOrderId(string orderId)
        {
            List<dynamic> lstCoItems = new List<dynamic>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // An order with no pick list leaves @pick_list_id null, so the second select
                // returns no rows.
                string sql = "declare @pick_list_id decimal;" +
                             "Set @pick_list_id = (Select TOP 1 pick_list_id From " + tablePickListRef + " where ref_num = @ref_num order by pick_list_id desc);" +
                             "Select * From " + tablePickListRef + " Where qty_picked > 0 and pick_list_id = @pick_list_id and ref_num = @ref_num;";

                lstCoItems = cn.Query(sql, new { ref_num = orderId }).ToList();
            }

            return lstCoItems;
        }

        internal List<dynamic> LoadCoItemsByOrderId(string orderId)
        {
            List<dynamic> lstCoItems = new List<dynamic>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string sql = $"Select * From {tableCoItem} where co_num = @co_num";
                lstCoItems = cn.Query(sql, new { co_num = orderId }).ToList();
            }

            return lstCoItems;
        }

        internal List<dynamic> LoadItemsByOrderId(string orderId)
        {
            List<dynamic> lstItems = new List<dynamic>();
            string fields = "";
            string conditions = "";
            string siteRef = null;

            // Version Nine reads different columns and limits items to the current site; other
            // versions read a user-defined country column and comm_code.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                fields = "It.item, It.description, It.country, It.hts_code ";

                siteRef = SytelineHelper.GetSiteRef();

                conditions = " and It.site_ref = @site_ref";
            }
            else
            {
                fields = "It.item, It.description, It.Uf_itemMaster_CountryOrigin, It.comm_code ";
            }

            using (IDbConnection cn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // Joining through coitem yields one item row per order line, so an item on several
                // lines appears more than once; blank item numbers are excluded.
                string sql = $"Select { fields } From {tableItem} It Inner Join {tableCoItem} CoIt ON It.item = CoIt.item where CoIt.co_num = @co_num and It.item <>'' { conditions }";

                // site_ref is null on other versions, where the SQL does not reference it.
                lstItems = cn.Query(sql, new { co_num = orderId, site_ref = siteRef }).ToList();
            }

            return lstItems;
        }

        internal List<dynamic> LoadItemsCategoryByOrderId(string orderId)
        {
            List<dynamic> lstItemsCategory = new List<dynamic>();

            using (IDbConnection cn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // Returns every category row of every item on the order, duplicated when an item
                // appears on several lines.
                string sql = $"Select ItCatIt.* From {tableItemCategory} ItCatIt Inner Join {tableCoItem} CoIt ON ItCatIt.item = CoIt.item where CoIt.co_num = @co_num";

                lstItemsCategory = cn.Query(sql, new { co_num = orderId }).ToList();
            }

            return lstItemsCategory;
        }

        internal string GetCustomerPartNumber(string custNum, string item)
        {
            using (IDbConnection cn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string sql = $"Select cust_item From {tableItemCust} where cust_num = @cust_num and item = @item";

                // Stores the result in the custItem field as well as returning it.
                custItem = cn.ExecuteScalar<string>(sql, new { cust_num = custNum, item = item });
            }

            return custItem;
        }

        internal decimal GetAltPrice(string custNum, string item, ref OrderDetail orderDetail)
        {
            decimal altPrice;
            using (IDbConnection cn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // Takes the contract price with the latest effect_date, with no filter on future
                // dates.
                string sql = $"Select Top 1 cont_price From {tableItemCustPrice} where cust_num = @cust_num and item = @item Order by effect_date Desc";

                // A missing row reads as 0; orderDetail is passed by reference but not changed
                // here.
                altPrice = cn.ExecuteScalar<decimal>(sql, new { cust_num = custNum, item = item });
            }

            return altPrice;
        }
    }
}
