/*
 * Builds the line details of one transfer order from a Syteline ERP database.
 * LoadOrderDetailsBySalesOrder first fetches three lists for the order: the transfer lines, the
 * item rows and the item-category rows. It then turns each line into an OrderDetail, working out
 * its quantities and totals, attaching the matching item and category data, and keeping the raw
 * rows as ERP entities. Every helper opens its own SqlConnection from the configured connection
 * string. Each helper picks "_mst" table names when the configured Syteline version is Nine and
 * plain names otherwise. The customer part number and the alternate price are queried once per
 * line, so each line adds two more round trips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.Dynamic;

namespace EvlaVia.Syteline.Library.Repository.TRO
{
    /// <summary>
    /// TransferDetailRepository using Dapper
    /// </summary>
    public class TransferDetailRepositoryDapper : DetailRepositoryDapper
    {
        /// <summary>
        /// Load order details by sales order using Dapper
        /// </summary>
        /// <param name="orderId">The order identifier.</param>
        /// <param name="order">The parent order.</param>
        /// <returns>Collection of OrderDetails.</returns>
        internal override HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string orderId, Order order)
        {
            List<dynamic> details = new List<dynamic>();
            List<dynamic> itemList = new List<dynamic>();
            List<dynamic> itemCategoriedList = new List<dynamic>();

            // Fetch orderDetails, Items, and ItemCategories by OrderId to avoid multiple opening connection
            details = GetDetailByOrderId(orderId);
            // The item and category lists come from joins against every line of the order, so a
            // part used on several lines appears more than once; the lookups below use
            // FirstOrDefault, so only the first matching row is used.
            itemList = LoadItemsByOrderId(orderId);
            itemCategoriedList = LoadItemsCategoryByOrderId(orderId);

            HashSet<OrderDetail> orderDetails = new HashSet<OrderDetail>();

            // When this flag is set, the ship quantity copies the requested quantity instead of
            // qty_shipped, so the backorder quantity comes out as zero.
            bool utilize = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsUtilizeOrderQty;

            foreach (dynamic dt in details)
            {
                // shipQty is overwritten by each of the three TryParse calls below, so each
                // calculation parses ShipQty again rather than relying on an earlier result.
                decimal orderQty = 0, shipQty = 0;
                OrderDetail obj = new OrderDetail();
                obj.ERPEntities = new List<EvlaViaEntity>();

                obj.LineNumber = Convert.ToString(dt.trn_line);
                obj.LineType = "";
                obj.PartNumber = dt.item;
                obj.ItemPrice = dt.unit_price;
                obj.OrderQty = Convert.ToString(dt.qty_req);

                // This runs one query per line; the result can be null when the customer has no
                // cross-reference row for the item.
                obj.CusPartNumber = GetCustomerPartNumber(order.CustomerNumber, dt.item);
                obj.ItemUom = dt.u_m;
                // A null unit weight becomes "0.00" rather than an empty or null string.
                obj.ItemWeight = (dt.unit_weight == null) ? "0.00" : dt.unit_weight.ToString();
                obj.ItemCost = Convert.ToString(dt.unit_cost);

                obj.AltPrice = Convert.ToString(GetAltPrice(order.CustomerNumber, dt.item));
                // Example: with qty_req 10 and qty_shipped 4, ShipQty is "4" and BackOrderQty is
                // "6". With the flag set, ShipQty is "10" and BackOrderQty is "0".
                obj.ShipQty = (!utilize) ? Convert.ToString(dt.qty_shipped) : obj.OrderQty;
                // No discount is applied here, so the line charge below is the unit price times
                // the ship quantity.
                obj.ItemDiscPrice = obj.ItemPrice;

                // If either quantity string fails to parse, BackOrderQty is left unset instead of
                // being set to zero.
                if (Decimal.TryParse(obj.OrderQty, out orderQty) && Decimal.TryParse(obj.ShipQty, out shipQty))
                {
                    obj.BackOrderQty = Convert.ToString(orderQty - shipQty);
                }

                // Example: a unit price of 2.50 with ShipQty "4" gives a TotalLineCharge of 10.00.
                if (obj.ItemDiscPrice.HasValue && Decimal.TryParse(obj.ShipQty, out shipQty))
                {
                    obj.TotalLineCharge = obj.ItemDiscPrice.Value * shipQty;
                }

                decimal itemCost = 0;

                if (!string.IsNullOrWhiteSpace(obj.ItemCost) && Decimal.TryParse(obj.ItemCost, out itemCost))
                {
                    // A ShipQty that does not parse makes the cost 0 instead of skipping the
                    // assignment. For example, a unit cost of 1.20 with a ship quantity of 4 gives
                    // 4.80.
                    obj.TotalLineCost = itemCost * ((Decimal.TryParse(obj.ShipQty, out shipQty)) ? shipQty : 0);
                }

                obj.IsCommodity = true;

                // The match is by part number against the prefetched list, so no query runs per
                // line here.
                dynamic item = itemList.FirstOrDefault(p => (p.item == obj.PartNumber));

                if (item != null)
                {
                    EvlaViaEntity tariffEntity = new EvlaViaEntity(EvlaVia.Common.Enums.EvlaViaEntityType.ERP);

                    // The entity name is the source table name for the configured version,
                    // matching the table queried in LoadItemsByOrderId.
                    tariffEntity.EntityName = Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine ? "item_mst" : "item";
                    tariffEntity.EntityObject = DynamicEntityHelper.CreateEntityDapper(item);

                    obj.ERPEntities.Add(tariffEntity);

                    // Version Nine reads hts_code and country, and other versions read comm_code
                    // and Uf_itemMaster_CountryOrigin. These are exactly the columns selected in
                    // LoadItemsByOrderId, so the two places must change together.
                    obj.TariffCode = Convert.ToString(Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine ? item.hts_code : item.comm_code);
                    obj.PartDesc = Convert.ToString(item.description);

                    EvlaViaInvMaster invMaster = new EvlaViaInvMaster();
                    invMaster.StockCode = Convert.ToString(item.item);
                    invMaster.Description = Convert.ToString(item.description);
                    invMaster.CountryOfOrigin = Convert.ToString(Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine ? item.country : item.Uf_itemMaster_CountryOrigin);

                    // The category is looked up only when an item row was found, so a line with no
                    // item row gets neither an inventory master nor a category entity.
                    dynamic itemCategory = itemCategoriedList.FirstOrDefault(p => (p.item == obj.PartNumber));

                    if (itemCategory != null)
                    {
                        invMaster.PartCategory = Convert.ToString(itemCategory.item_category);

                        EvlaVia.Configuration.Entities.EvlaViaEntity e = new EvlaVia.Configuration.Entities.EvlaViaEntity(EvlaVia.Common.Enums.EvlaViaEntityType.ERP);

                        e.EntityName = Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine ? "item_category_item_mst" : "item_category_item";
                        e.EntityObject = DynamicEntityHelper.CreateEntityDapper(itemCategory);

                        obj.ERPEntities.Add(e);
                    }

                    obj.EvlaViaInvMaster = invMaster;
                }

                // The transfer line row is added to every detail, after any item and category
                // entities.
                EvlaVia.Configuration.Entities.EvlaViaEntity entity = new EvlaVia.Configuration.Entities.EvlaViaEntity(EvlaVia.Common.Enums.EvlaViaEntityType.ERP);

                entity.EntityName = Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine ? "trnitem_mst" : "trnitem";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(dt);

                obj.ERPEntities.Add(entity);

                orderDetails.Add(obj);
            }

            return orderDetails;
        }

        /// <summary>
        /// Returns all columns of every transfer line whose trn_num equals orderId. The table name
        /// comes only from fixed literals, and the order id is passed as a query parameter.
        /// </summary>
        internal List<dynamic> GetDetailByOrderId(string orderId)
        {
            List<dynamic> Details = new List<dynamic>();
            string tableName = "";

            if (Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine)
            {
                tableName = "trnitem_mst";
            }
            else
            {
                tableName = "trnitem";
            }

            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = string.Format("Select * From {0} where trn_num = @trn_num", tableName);

                Details = db.Query<dynamic>(query, new { trn_num = orderId }).ToList();
            }

            return Details;
        }

        /// <summary>
        /// Returns the customer's own part number for an item from the item-customer table.
        /// Dapper's ExecuteScalar yields null when no row matches.
        /// </summary>
        internal string GetCustomerPartNumber(string custNum, string item)
        {
            string customerPartNumber = "";
            string tableName = "";

            if (Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine)
            {
                tableName = "itemcust_mst";
            }
            else
            {
                tableName = "itemcust";
            }

            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = string.Format("Select cust_item From {0} where cust_num = @cust_num and item = @item", tableName);

                customerPartNumber = db.ExecuteScalar<string>(query, new { cust_num = custNum, item = item });
            }

            return customerPartNumber;
        }

        /// <summary>
        /// Returns the contract price with the latest effect_date for this customer and item. When
        /// no row matches, Dapper's ExecuteScalar yields the decimal default of 0.
        /// </summary>
        internal decimal GetAltPrice(string custNum, string item)
        {
            decimal price;
            string tableName = "";

            if (Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine)
            {
                tableName = "itemcustprice_mst";
            }
            else
            {
                tableName = "itemcustprice";
            }

            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = string.Format("Select Top 1 cont_price From {0} where cust_num = @cust_num and item = @item Order by effect_date Desc", tableName);

                price = db.ExecuteScalar<decimal>(query, new { cust_num = custNum, item = item });
            }

            return price;
        }

        /// <summary>
        /// Fetches the item master columns that LoadOrderDetailsBySalesOrder reads: item,
        /// description, origin country and tariff code. The column names for origin and tariff
        /// differ by version.
        /// </summary>
        internal List<dynamic> LoadItemsByOrderId(string orderId)
        {
            List<dynamic> items = new List<dynamic>();
            string itemTable = "";
            string trnItemMst = "";
            string select = "";

            if (Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine)
            {
                itemTable = "item_mst";
                trnItemMst = "trnitem_mst";
                select = "It.item, It.description, It.country, It.hts_code";
            }
            else
            {
                itemTable = "item";
                trnItemMst = "trnitem";
                select = "It.item, It.description, It.Uf_itemMaster_CountryOrigin, It.comm_code ";
            }

            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // The inner join drops transfer lines whose item has no master row and returns one
                // row per matching line, so repeated parts repeat here too.
                string query = string.Format("Select {2} From {0} It Inner Join {1} TrnItem ON It.item = TrnItem.item where TrnItem.trn_num = @trn_num", itemTable, trnItemMst, select);

                items = db.Query<dynamic>(query, new { trn_num = orderId }).ToList();
            }

            return items;
        }

        /// <summary>
        /// Fetches every item-category row for the items on the order's transfer lines, with all
        /// category columns.
        /// </summary>
        internal List<dynamic> LoadItemsCategoryByOrderId(string orderId)
        {
            List<dynamic> items = new List<dynamic>();
            string trnItemMst = "";
            string itemCategoryItemMst = "";

            if (Config.ERP.Syteline.Version == EvlaVia.Common.Enums.SytelineVersions.Nine)
            {
                trnItemMst = "trnitem_mst";
                itemCategoryItemMst = "item_category_item_mst";
            }
            else
            {
                trnItemMst = "trnitem";
                itemCategoryItemMst = "item_category_item";
            }

            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // An item that belongs to several categories yields several rows. With no ORDER
                // BY, the row that FirstOrDefault picks for such an item is not fixed.
                string query = string.Format("Select ItCatIt.* From {0} ItCatIt Inner Join {1} TrnItem ON ItCatIt.item = TrnItem.item where TrnItem.trn_num = @trn_num", itemCategoryItemMst, trnItemMst);

                items = db.Query<dynamic>(query, new { trn_num = orderId }).ToList();
            }

            return items;
        }
    }
}
