/*
 * Builds the order detail lines for one customer order by reading Syteline order, shipment, item
 * and price tables through Dapper. LoadOrderDetailsBySalesOrder first takes the shipment rows from
 * GetDetailByOrderId and loads the order-line, item and item-category rows for the order once
 * each. It then walks the shipment rows, matches each to its order line by co_line and co_release,
 * derives quantities and totals, and looks up customer part number and contract price per line.
 * Every query picks its table names from the configured Syteline version: Nine uses the "_mst"
 * tables, any other version the plain names. Each query method opens and disposes its own
 * SqlConnection, so no connection state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dapper;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers.Dynamic;
using Config = EvlaVia.Configuration.Config;
using EvlaVia.Common.Enums;

namespace EvlaVia.Syteline.Library.Repository.CO
{
    public class CustomerDetailRepositoryDapper : DetailRepositoryDapper
    {
        /// <summary>
        /// Returns one OrderDetail per row from GetDetailByOrderId, each carrying the raw co_ship,
        /// coitem and, when found, item and item-category rows as ERP entities alongside the
        /// derived fields.
        /// </summary>
        internal override HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order)
        {
            var coItemList = new List<dynamic>();
            var itemList = new List<dynamic>();
            var itemCategoryList = new List<dynamic>();
            // When no uninvoiced shipment rows exist and the order-quantity option is on, these
            // rows are coitem rows whose qty_shipped was set to the open quantity, so price, cost
            // and unit_weight below then come from the order line itself.
            var coShipList = GetDetailByOrderId(orderId);

            // These three lists are loaded once per order and searched in memory inside the loop,
            // so the per-line database work is only the two customer lookups below.
            coItemList = LoadCoItemsByOrderId(orderId);
            itemList = LoadItemsByOrderId(orderId);
            itemCategoryList = LoadItemsCategoryByOrderId(orderId);
            HashSet<OrderDetail> orderDetailSet = new HashSet<OrderDetail>();
            foreach (dynamic coShip in coShipList)
            {
                // A shipment row and its order line share co_line and co_release, so this pairs
                // each shipment with the coitem row it ships.
                var coItem = coItemList.FirstOrDefault(p => p.co_line == coShip.co_line && p.co_release == coShip.co_release);
                OrderDetail orderDetail = new OrderDetail();
                orderDetail.ERPEntities = new List<EvlaViaEntity>();
                decimal qtyOrdered = 0;
                decimal qtyShipped = 0;

                orderDetail.LineNumber = Convert.ToString(coShip.co_line);
                orderDetail.LineType = "";
                orderDetail.PartNumber = coItem.item;
                orderDetail.PartDesc = coItem.description;
                orderDetail.ItemPrice = coShip.price;
                orderDetail.OrderQty = Convert.ToString(coItem.qty_ordered);
                orderDetail.ItemCost = Convert.ToString(coShip.cost);
                orderDetail.TaxCode = Convert.ToString(coItem.tax_code1);

                // Runs a separate query per line against the customer item table; the result is
                // null when the customer has no own part number for the item.
                orderDetail.CusPartNumber = GetCustomerPartNumber(order.CustomerNumber, coItem.item);
                orderDetail.ItemUom = coItem.u_m;
                orderDetail.ItemWeight = Convert.ToString(coShip.unit_weight);
                // GetAltPrice yields 0 when no customer contract price exists, so AltPrice is then
                // "0" rather than empty.
                orderDetail.AltPrice = Convert.ToString(GetAltPrice(order.CustomerNumber, coItem.item));

                //ShipQty - Order's line Qty Shipped
                orderDetail.ShipQty = Convert.ToString(coShip.qty_shipped);
                // disc is a percentage taken off the coitem price: price 10 and disc 20 give 10 *
                // (1 - 20/100) = 8.
                orderDetail.ItemDiscPrice = coItem.price * (1 - coItem.disc / 100);

                //BackOrderQty - not in SoLine?? Line Qty Ordered - Line shipped qty
                if(decimal.TryParse(orderDetail.OrderQty, out qtyOrdered) && decimal.TryParse(orderDetail.ShipQty, out qtyShipped))
                {
                    // Only set when both strings parse; ordered "10" and shipped "4" give a
                    // back-order quantity of "6".
                    orderDetail.BackOrderQty = Convert.ToString(qtyOrdered - qtyShipped);
                }

                //Calcuate total line cost and charge
                if (orderDetail.ItemDiscPrice.HasValue && decimal.TryParse(orderDetail.ShipQty, out qtyShipped))
                {
                    // Charge is based on shipped, not ordered, quantity: a discounted price of 8
                    // with 4 shipped gives 32.
                    orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice * qtyShipped;
                }

                decimal itemCost = 0;
                if(!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out itemCost))
                {
                    // Cost uses the same shipped quantity, or 0 when ShipQty is blank: a cost of
                    // 2.5 with "4" shipped gives 10.
                    orderDetail.TotalLineCost = itemCost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);
                }

                //Commodity line item indicator
                orderDetail.IsCommodity = true;

                // itemList comes from a join with coitem, so an item on several lines appears
                // several times; the first match is used, which holds the same item columns.
                dynamic itemObject = itemList.FirstOrDefault(p => p.item == orderDetail.PartNumber);

                //Add TariffCode to orderDetail.
                if (itemObject != null)
                {
                    EvlaViaEntity itemEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                    // The entity name mirrors the table the row was read from, so consumers can
                    // tell which Syteline table the attached row belongs to.
                    itemEntity.EntityName = EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_mst" : "item";
                    itemEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(itemObject);
                    orderDetail.ERPEntities.Add(itemEntity);
                    orderDetail.TariffCode = itemObject.hts_code;

                    //Add EvlaViaInvMaster to orderDetail.
                    EvlaViaInvMaster evlaViaInvMaster = new EvlaViaInvMaster();
                    evlaViaInvMaster.StockCode = itemObject.item;
                    evlaViaInvMaster.Description = itemObject.description;
                    // Prefers country and falls back to origin, matching the differing column sets
                    // LoadItemsByOrderId selects for the two Syteline versions.
                    evlaViaInvMaster.CountryOfOrigin = itemObject.country != null ? itemObject.country : itemObject.origin;

                    //Add a new Commodity
                    dynamic itemCategoryObject = itemCategoryList.FirstOrDefault(p => p.item == orderDetail.PartNumber);
                    if (itemCategoryObject != null)
                    {
                        // The category is only filled in when the item has an item-category row;
                        // otherwise PartCategory stays unset but the item master is still
                        // attached.
                        evlaViaInvMaster.PartCategory = itemCategoryObject.item_category;

                        //Add ItemCategory_ItemMst
                        EvlaViaEntity itemCategoryItemEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        itemCategoryItemEntity.EntityName = EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_category_item_mst" : "item_category_item";
                        itemCategoryItemEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(itemCategoryObject);
                        orderDetail.ERPEntities.Add(itemCategoryItemEntity);
                    }
                    orderDetail.EvlaViaInvMaster = evlaViaInvMaster;
                }

                //Add co_ship_mst
                EvlaViaEntity shipEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                shipEntity.EntityName = EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine ? "co_ship_mst" : "co_ship";
                shipEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(coShip);
                orderDetail.ERPEntities.Add(shipEntity);

                //Add coitem
                EvlaViaEntity orderDetailEntity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                orderDetailEntity.EntityName = EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine ? "coitem_mst" : "coitem";
                orderDetailEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(coItem);
                orderDetail.ERPEntities.Add(orderDetailEntity);

                // OrderDetail instances are new per iteration, so each shipment row adds its own
                // entry to the set.
                orderDetailSet.Add(orderDetail);
            }
            return orderDetailSet;
        }

        /// <summary>
        /// Returns the shipment rows that still have uninvoiced quantity and are not yet tied to a
        /// shipment, reduced to the newest date_seq per order line and release.
        /// </summary>
        internal List<dynamic> GetDetailByOrderId(string orderId)
        {
            var coItemList = new List<dynamic>();

            // Read once up front; it decides whether an order with no open shipments falls back to
            // its open order lines.
            bool isUtilizeOrderQty = EvlaVia.Configuration.Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUtilizeOrderQty;

            string coShipMst = "";
            string coItemMst = "";

            if (EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                coShipMst = "co_ship_mst";
                coItemMst = "coitem_mst";
            }
            else
            {
                coShipMst = "co_ship";
                coItemMst = "coitem";
            }
            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // Sorting by date_seq descending puts the latest shipment sequence of each line
                // first, which the de-duplication loop below relies on.
                string sql = "Select * From " + coShipMst + " where co_num = @co_num and qty_invoiced < qty_shipped "
                    + "and shipment_id is null order by date_seq desc";

                foreach (var coShipItem in db.Query<dynamic>(sql, new { co_num = orderId }).ToList())
                {
                    var cureentCo_item = coItemList.FirstOrDefault(p => p.co_line == coShipItem.co_line && p.co_release == coShipItem.co_release && p.date_seq != coShipItem.date_seq);

                    if (cureentCo_item == null)
                    {
                        coItemList.Add(coShipItem);
                    }
                }

                // The fallback runs only when the shipment query kept nothing; a partial set of
                // shipment rows is returned as is.
                if (coItemList.Count == 0 && isUtilizeOrderQty)
                {
                    sql = "Select * From " + coItemMst + " where co_num = @co_num and (qty_ordered-qty_invoiced) > 0";

                    coItemList = db.Query<dynamic>(sql, new { co_num = orderId }).ToList();

                    foreach (var coItem in coItemList)
                    {
                        //set the co line to replace the shipping line
                        coItem.qty_shipped = coItem.qty_ordered - coItem.qty_invoiced;
                    }
                }
            }
            return coItemList;
        }

        /// <summary>
        /// Same selection and fallback as GetDetailByOrderId, except that shipment rows already
        /// linked to a shipment_id are not excluded.
        /// </summary>
        internal List<dynamic> GetCoShipByOrderId(string orderId)
        {
            var coShipList = new List<dynamic>();

            bool isUtilizeOrderQty = EvlaVia.Configuration.Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUtilizeOrderQty;

            string coShipMst = "";
            string coItemMst = "";

            if (EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                coShipMst = "co_ship_mst";
                coItemMst = "coitem_mst";
            }
            else
            {
                coShipMst = "co_ship";
                coItemMst = "coitem";
            }
            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string sql = "Select * From " + coShipMst + " where co_num = @co_num and qty_invoiced < qty_shipped order by date_seq desc";

                foreach (var coShipItem in db.Query<dynamic>(sql, new { co_num = orderId }).ToList())
                {
                    var cureentCo_item = coShipList.FirstOrDefault(p => p.co_line == coShipItem.co_line && p.co_release == coShipItem.co_release && p.date_seq != coShipItem.date_seq);

                    if (cureentCo_item == null)
                    {
                        coShipList.Add(coShipItem);
                    }
                }

                // As above, the coitem fallback only applies when no shipment row survived and the
                // order-quantity option is set.
                if (coShipList.Count == 0 && isUtilizeOrderQty)
                {
                    sql = "Select * From " + coItemMst + " where co_num = @co_num and (qty_ordered-qty_invoiced) > 0";

                    coShipList = db.Query<dynamic>(sql, new { co_num = orderId }).ToList();

                    foreach (var coShip in coShipList)
                    {
                        //set the co line to replace the shipping line
                        coShip.qty_shipped = coShip.qty_ordered - coShip.qty_invoiced;
                    }
                }
            }
            return coShipList;
        }

        /// <summary>
        /// Returns every coitem row of the order, invoiced or not, so any shipment line can find
        /// its order line.
        /// </summary>
        internal List<dynamic> LoadCoItemsByOrderId(string orderId)
        {
            List<dynamic> coItemsList = new List<dynamic>();
            string mstTableName = "";

            if(EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                mstTableName = "coitem_mst";
            }
            else
            {
                mstTableName = "coitem";
            }

            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // Only the fixed table name is formatted into the SQL; the order number is passed
                // as a Dapper parameter.
                string sql = string.Format("Select * From {0} where co_num = @co_num", mstTableName);
                coItemsList = db.Query<dynamic>(sql, new { co_num = orderId }).ToList();
            }
            return coItemsList;
        }

        /// <summary>
        /// Returns item master rows for the items on the order's lines, one row per joined coitem
        /// line.
        /// </summary>
        internal List<dynamic> LoadItemsByOrderId(string orderId)
        {
            List<dynamic> itemList = new List<dynamic>();
            string mstTableName = "";
            string secondTable = "";
            string selectedColumnsSql = "";

            if (EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                mstTableName = "item_mst";
                secondTable = "coitem_mst";
                // Version Nine reads country and hts_code, while other versions read origin; the
                // detail loop reads these columns through the dynamic row.
                selectedColumnsSql = "It.item, It.description, It.country, It.hts_code";
            }
            else
            {
                mstTableName = "item";
                secondTable = "coitem";
                selectedColumnsSql = "It.item, It.description, It.origin";
            }

            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // The join yields one row per matching coitem line, so duplicates are possible,
                // and items with a blank code are left out.
                string sql = string.Format("Select {2} From {0} It Inner Join {1} CoIt ON It.item = CoIt.item where CoIt.co_num = @co_num and It.item <>''", mstTableName, secondTable, selectedColumnsSql);
                itemList = db.Query<dynamic>(sql, new { co_num = orderId }).ToList();
            }
            return itemList;
        }

        /// <summary>
        /// Returns all columns of the item-category rows for items on the order, joined through
        /// coitem so an item on several lines repeats.
        /// </summary>
        internal List<dynamic> LoadItemsCategoryByOrderId(string orderId)
        {
            List<dynamic> itemsCategoryList = new List<dynamic>();
            string mstTableName = "";
            string secondTable = "";

            if (EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                mstTableName = "coitem_mst";
                secondTable = "item_category_item_mst";
            }
            else
            {
                mstTableName = "coitem";
                secondTable = "item_category_item";
            }

            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // The ItCatIt alias names the item-category table and CoIt the coitem table; only
                // the category table's columns are selected.
                string sql = string.Format("Select ItCatIt.* From {0} ItCatIt Inner Join {1} CoIt ON ItCatIt.item = CoIt.item where CoIt.co_num = @co_num", secondTable, mstTableName);
                itemsCategoryList = db.Query<dynamic>(sql, new { co_num = orderId }).ToList();
            }
            return itemsCategoryList;
        }

        /// <summary>
        /// Looks up the customer's own part number for an item; called once per detail line with a
        /// fresh connection.
        /// </summary>
        internal string GetCustomerPartNumber(string custNum, string item)
        {
            string custItem = "";
            string tableName = "";

            if (EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tableName = "itemcust_mst";
            }
            else
            {
                tableName = "itemcust";
            }

            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string sql = string.Format("Select cust_item From {0} where cust_num = @cust_num and item = @item", tableName);
                // Dapper's ExecuteScalar returns the first column of the first row, or null for a
                // string when no row matches.
                custItem = db.ExecuteScalar<string>(sql, new { cust_num = custNum, item = item });
            }
            return custItem;
        }

        /// <summary>
        /// Returns the customer's contract price for an item, taking the row with the latest
        /// effect_date.
        /// </summary>
        internal decimal GetAltPrice(string custNum, string item)
        {
            string customerPriceTable = "";
            decimal contPrice = 0;

            if (EvlaVia.Configuration.Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                customerPriceTable = "itemcustprice_mst";
            }
            else
            {
                customerPriceTable = "itemcustprice";
            }

            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string sql = string.Format("Select Top 1 cont_price From {0} where cust_num = @cust_num and item = @item Order by effect_date Desc", customerPriceTable);
                // With no matching row Dapper yields default(decimal), so the caller receives 0
                // rather than an exception.
                contPrice = db.ExecuteScalar<decimal>(sql, new { cust_num = custNum, item = item });
            }
            return contPrice;
        }
    }
}
