/*
 * Builds the order-detail lines for one shipment from a Syteline database using Dapper queries.
 * LoadOrderDetailsBySalesOrder first runs four bulk lookups keyed by shipment id: picked pick-list
 * references, customer order lines, items and item categories. It then matches these in memory for
 * each picked reference, derives quantities, prices and totals, and attaches the raw rows to each
 * detail as ERP entities. Every query method opens its own SqlConnection from the configured
 * connection string. Each switches between table names with and without the _mst suffix based on
 * Config.ERP.Syteline.Version, and for version Nine also filters by the site reference from
 * SytelineHelper.
 */
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvlaVia.Helpers;
using EvlaVia.Common.Enums;
using EvlaVia.Syteline.Library.Helpers;

namespace EvlaVia.Syteline.Library.Repository.PickPackShip.Pack
{
    public class PackDetailRepositoryDapper : DetailRepositoryDapper
    {
        /// <summary>
        /// Produces one OrderDetail per pick-list reference that has a customer order line whose
        /// co_num and co_line equal the reference's ref_num and ref_line_suf; references with no
        /// such line are skipped silently. From order, only CustomerNumber is read, for the
        /// alternate price lookup.
        /// </summary>
        internal override HashSet<OrderDetail> LoadOrderDetailsBySalesOrder(string shipmentId, Order order)
        {
            var pickListRefs = new List<dynamic>();
            var coItems = new List<dynamic>();
            var items = new List<dynamic>();
            var itemsCategory = new List<dynamic>();
            var packageItems = new List<dynamic>();

            // The lookups run once before the loop so matching happens in memory; only GetAltPrice
            // still issues a query per matched line.
            pickListRefs = GetPickListRefByShipmentId(shipmentId);
            coItems = LoadCoItemsByshipmentId(shipmentId);
            items = LoadItemsByshipmentId(shipmentId);
            itemsCategory = LoadItemsCategoryByshipmentId(shipmentId);

            HashSet<OrderDetail> orderDetails = new HashSet<OrderDetail>();
            foreach (var pickListRef in pickListRefs)
            {
                var matchingLine = coItems.FirstOrDefault(p => p.co_num == pickListRef.ref_num && p.co_line == pickListRef.ref_line_suf);
                if (matchingLine != null)
                {
                    var orderDetail = new OrderDetail();
                    orderDetail.ERPEntities = new List<EvlaViaEntity>();
                    decimal shipQty = default, orderQty = default;

                    // The line number comes from the pick-list reference's ref_line_suf, which the
                    // match above ties to the order line's co_line.
                    orderDetail.LineNumber = Convert.ToString(pickListRef.ref_line_suf);
                    orderDetail.LineType = "";
                    orderDetail.PartNumber = matchingLine.item;
                    orderDetail.PartDesc = matchingLine.description;
                    orderDetail.Warehouse = matchingLine.whse;
                    orderDetail.ItemPrice = matchingLine.price;
                    orderDetail.OrderQty = Convert.ToString(matchingLine.qty_ordered);
                    orderDetail.ItemCost = Convert.ToString(matchingLine.cost);
                    orderDetail.TaxCode = matchingLine.tax_code1 ?? "";
                    orderDetail.CusPartNumber = matchingLine.cust_item;
                    orderDetail.ItemUom = matchingLine.u_m ?? "";
                    orderDetail.ItemWeight = Convert.ToString(matchingLine.unit_weight);

                    // AltPrice is the most recent contract price for this customer and item, or 0
                    // when GetAltPrice finds no row; orderDetail is passed by ref but GetAltPrice
                    // does not change it.
                    orderDetail.AltPrice = Convert.ToString(GetAltPrice(order.CustomerNumber, matchingLine.item, ref orderDetail));
                    // ShipQty is the quantity picked on this reference, not the ordered quantity;
                    // the totals below are all based on it.
                    orderDetail.ShipQty = Convert.ToString(pickListRef.qty_picked);
                    // disc is a percentage, so a price of 20 with disc 10 gives 20 * (1 - 10/100)
                    // = 18.
                    orderDetail.ItemDiscPrice = orderDetail.ItemPrice * (1 - matchingLine.disc / 100);

                    // Back-order quantity is ordered minus picked, e.g. ordered 10 and picked 4
                    // gives "6"; it stays unset if either string does not parse as a decimal.
                    if (decimal.TryParse(orderDetail.OrderQty, out orderQty) && decimal.TryParse(orderDetail.ShipQty, out shipQty))
                        orderDetail.BackOrderQty = Convert.ToString(orderQty - shipQty);

                    // Line charge is discounted price times picked quantity, e.g. 18 * 4 = 72; it
                    // is skipped when ItemDiscPrice has no value.
                    if (orderDetail.ItemDiscPrice.HasValue && decimal.TryParse(orderDetail.ShipQty, out shipQty))
                        orderDetail.TotalLineCharge = orderDetail.ItemDiscPrice.Value * shipQty;

                    decimal decItemCost = default;
                    // Line cost is unit cost times picked quantity, e.g. cost 5 and ship quantity
                    // 4 gives 20; a blank ShipQty counts as 0.
                    if (!string.IsNullOrWhiteSpace(orderDetail.ItemCost) && decimal.TryParse(orderDetail.ItemCost, out decItemCost))
                        orderDetail.TotalLineCost = decItemCost * (!string.IsNullOrWhiteSpace(orderDetail.ShipQty) ? decimal.Parse(orderDetail.ShipQty) : 0);

                    orderDetail.IsCommodity = true;

                    EvlaViaEntity se;
                    // The item list is matched on part number, and the first row wins. Without a
                    // match the detail gets no item entity, tariff code or inventory master, but
                    // is still added with its order and pick-list entities.
                    var item = items.FirstOrDefault(p => p.item == orderDetail.PartNumber);
                    if (item != null)
                    {
                        se = new EvlaViaEntity(EvlaViaEntityType.ERP);
                        // EntityName records the source table, so it follows the same version
                        // switch as the query that loaded the row.
                        se.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_mst" : "item";
                        se.EntityObject = DynamicEntityHelper.CreateEntityDapper(item);
                        orderDetail.ERPEntities.Add(se);

                        // The column read here must agree with selectedFields in
                        // LoadItemsByshipmentId (hts_code for Nine, comm_code otherwise); changing
                        // one without the other leaves the tariff code null.
                        orderDetail.TariffCode = Config.ERP.Syteline.Version == SytelineVersions.Nine ? item.hts_code : item.comm_code;

                        var invMaster = new EvlaViaInvMaster();
                        invMaster.StockCode = item.item;
                        invMaster.Description = item.description;
                        // Country of origin follows the same version split as the tariff code: the
                        // country column for Nine, Uf_itemMaster_CountryOrigin otherwise.
                        invMaster.CountryOfOrigin = Config.ERP.Syteline.Version == SytelineVersions.Nine ? item.country : item.Uf_itemMaster_CountryOrigin;

                        //Obtenemos el modelo items_category/ItemClass
                        var itemCategory = itemsCategory.FirstOrDefault(p => p.item == orderDetail.PartNumber);
                        // The category is looked up only when the item was found, and only the
                        // first category row for the part number is used even if the item has
                        // several.
                        if (itemCategory != null)
                        {
                            invMaster.PartCategory = itemCategory.item_category;
                            se = new EvlaViaEntity(EvlaViaEntityType.ERP);
                            se.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "item_category_item_mst" : "item_category_item";
                            se.EntityObject = DynamicEntityHelper.CreateEntityDapper(itemCategory);
                            orderDetail.ERPEntities.Add(se);
                        }
                        orderDetail.EvlaViaInvMaster = invMaster;
                    }


                    // The order-line and pick-list entities are added for every matched reference,
                    // after any item and category entities, so ERPEntities keeps the order item,
                    // category, coitem, pick_list_ref.
                    se = new EvlaViaEntity(EvlaViaEntityType.ERP);
                    se.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "coitem_mst" : "coitem";
                    se.EntityObject = DynamicEntityHelper.CreateEntityDapper(matchingLine);
                    orderDetail.ERPEntities.Add(se);

                    se = new EvlaViaEntity(EvlaViaEntityType.ERP);
                    se.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "pick_list_ref_mst" : "pick_list_ref";
                    se.EntityObject = DynamicEntityHelper.CreateEntityDapper(pickListRef);
                    orderDetail.ERPEntities.Add(se);
                    orderDetails.Add(orderDetail);
                }
            }
            return orderDetails;
        }

        /// <summary>
        /// Returns every pick_list_ref row with qty_picked above zero on any pick list referenced
        /// by a line of the shipment, not only the sequences the shipment lines point to. For
        /// version Nine, site_ref restricts both the outer and the inner query.
        /// </summary>
        public List<dynamic> GetPickListRefByShipmentId(string shipmentId)
        {
            List<dynamic> items = new List<dynamic>();

            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                var siteRef = SytelineHelper.GetSiteRef();

                using (IDbConnection syteline = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    string query = "Select * From pick_list_ref_mst Where qty_picked > 0 and site_ref = @site_ref and pick_list_id in (select pick_list_id from shipment_line_mst where shipment_id = @shipment_id and site_ref = @site_ref)";
                    items = syteline.Query<dynamic>(query, new { shipment_id = shipmentId, site_ref = siteRef }).ToList();
                }
            }
            else
            {
                using (IDbConnection syteline = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    string query = "Select * From pick_list_ref Where qty_picked > 0 and pick_list_id in (select pick_list_id from shipment_line where shipment_id = @shipment_id )";
                    items = syteline.Query<dynamic>(query, new { shipment_id = shipmentId }).ToList();
                }
            }


            return items;
        }
        /// <summary>
        /// Returns the customer order lines reached from the shipment's lines through pick-list id
        /// and sequence, limited to picked references. One row comes back per shipment line, so an
        /// order line shipped on several lines appears more than once, and the caller's
        /// FirstOrDefault takes the first.
        /// </summary>
        public List<dynamic> LoadCoItemsByshipmentId(string shipmentId)
        {
            List<dynamic> items = new List<dynamic>();
            // The site_ref parameter is always passed below, but the query only uses it when
            // filter adds the site condition for version Nine.
            string tblCoItem = "", tblPickList = "", tblShipmentLine = "", filter = "", siteRef = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tblCoItem = "coitem_mst";
                tblPickList = "pick_list_ref_mst";
                tblShipmentLine = "shipment_line_mst";
                siteRef = SytelineHelper.GetSiteRef();
                filter = " and line.site_ref = @site_ref";
            }
            else
            {
                tblCoItem = "coitem";
                tblPickList = "pick_list_ref";
                tblShipmentLine = "shipment_line";
            }

            using (IDbConnection erp = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = "Select coitem.* ";
                query += "From " + tblShipmentLine + " line ";
                query += "inner join " + tblPickList + " as pick_list_ref on pick_list_ref.pick_list_id = line.pick_list_id and pick_list_ref.[sequence] = line.pick_list_ref_sequence ";
                query += "inner join " + tblCoItem + " as coitem on coitem.co_num = pick_list_ref.ref_num and coitem.co_line = pick_list_ref.ref_line_suf ";
                // filter applies the site only to the shipment line, not to the joined pick-list
                // or order-line tables.
                query += "Where pick_list_ref.qty_picked > 0 and line.shipment_id = @shipment_id " + filter;

                items = erp.Query<dynamic>(query, new { shipment_id = shipmentId, site_ref = siteRef }).ToList();
            }

            return items;
        }
        /// <summary>
        /// Uses the same join chain as LoadCoItemsByshipmentId but starts from shipment_seq and has
        /// no qty_picked condition, so each sequence row of each shipment line is returned with its
        /// order-line columns.
        /// </summary>
        public List<dynamic> LoadPackageItemsByshipmentId(string shipmentId)
        {
            List<dynamic> packageItems = new List<dynamic>();
            string tblCoItem = "", tblPickList = "", tblShipmentLine = "", tblShipmentSeq = "", filter = "", siteRef = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tblCoItem = "coitem_mst";
                tblPickList = "pick_list_ref_mst";
                tblShipmentLine = "shipment_line_mst";
                tblShipmentSeq = "shipment_seq_mst";
                siteRef = SytelineHelper.GetSiteRef();
                filter = " and line.site_ref = @site_ref";
            }
            else
            {
                tblCoItem = "coitem";
                tblPickList = "pick_list_ref";
                tblShipmentLine = "shipment_line";
                tblShipmentSeq = "shipment_seq";
            }

            using (IDbConnection erp = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = "Select seq.*, coitem.* ";
                query += "From " + tblShipmentSeq + " seq ";
                query += "inner join " + tblShipmentLine + " line on line.shipment_id = seq.shipment_id and line.shipment_line = seq.shipment_line ";
                query += "inner join " + tblPickList + " as pick_list_ref on pick_list_ref.pick_list_id = line.pick_list_id and pick_list_ref.[sequence] = line.pick_list_ref_sequence ";
                query += "inner join " + tblCoItem + " as coitem on coitem.co_num = pick_list_ref.ref_num and coitem.co_line = pick_list_ref.ref_line_suf ";
                query += "Where line.shipment_id = @shipment_id " + filter;

                packageItems = erp.Query<dynamic>(query, new { shipment_id = shipmentId, site_ref = siteRef }).ToList();
            }
            return packageItems;
        }

        /// <summary>
        /// Loads only the item columns that LoadOrderDetailsBySalesOrder reads, and the chosen
        /// columns differ by version. Rows repeat when several shipment lines carry the same item.
        /// </summary>
        internal List<dynamic> LoadItemsByshipmentId(string shipmentId)
        {
            List<dynamic> items = new List<dynamic>();
            string selectedFields = "", tblItems = "", tblCoItem = "", tblPickList = "", tblShipmentLine = "", tblShipmentSeq = "", filter = "", siteRef = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                selectedFields = "It.item, It.description, It.country, It.hts_code ";
                tblItems = "item_mst";
                tblCoItem = "coitem_mst";
                tblPickList = "pick_list_ref_mst";
                tblShipmentLine = "shipment_line_mst";
                tblShipmentSeq = "shipment_seq_mst";
                siteRef = SytelineHelper.GetSiteRef();
                filter = " and line.site_ref = @site_ref";
            }
            else
            {
                selectedFields = "It.item, It.description, It.Uf_itemMaster_CountryOrigin, It.comm_code ";
                tblItems = "item";
                tblCoItem = "coitem";
                tblPickList = "pick_list_ref";
                tblShipmentLine = "shipment_line";
                tblShipmentSeq = "shipment_seq";
            }

            using (IDbConnection erp = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = "Select " + selectedFields + " ";
                query += "From " + tblShipmentSeq + " seq ";
                query += "inner join " + tblShipmentLine + " line on line.shipment_id = seq.shipment_id and line.shipment_line = seq.shipment_line ";
                query += "inner join " + tblPickList + " as pick_list_ref on pick_list_ref.pick_list_id = line.pick_list_id and pick_list_ref.[sequence] = line.pick_list_ref_sequence ";
                query += "inner join " + tblCoItem + " as coitem on coitem.co_num = pick_list_ref.ref_num and coitem.co_line = pick_list_ref.ref_line_suf ";
                query += "inner join " + tblItems + " as It on It.Item = coitem.Item ";
                // Keeping only shipment_seq = 1 makes each shipment line contribute one row even
                // when it has several sequence rows.
                query += "Where pick_list_ref.qty_picked > 0 and seq.shipment_seq = 1 and line.shipment_id = @shipment_id " + filter;
               
                items = erp.Query<dynamic>(query, new { shipment_id = shipmentId, site_ref = siteRef }).ToList();
            }

            return items;
        }

        /// <summary>
        /// Returns item-category rows for items on picked lines of the shipment, using the same
        /// joins and sequence-1 restriction as the item query. An item in several categories
        /// produces several rows.
        /// </summary>
        internal List<dynamic> LoadItemsCategoryByshipmentId(string shipmentId)
        {
            List<dynamic> items = new List<dynamic>();
            string tblItems = "", tblItemCategory = "", tblCoItem = "", tblPickList = "", tblShipmentLine = "", tblShipmentSeq = "", filter = "", siteRef = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tblItems = "item_mst";
                tblItemCategory = "item_category_item_mst";
                tblCoItem = "coitem_mst";
                tblPickList = "pick_list_ref_mst";
                tblShipmentLine = "shipment_line_mst";
                tblShipmentSeq = "shipment_seq_mst";
                siteRef = SytelineHelper.GetSiteRef();
                filter = " and line.site_ref = @site_ref";
            }
            else
            {
                tblItems = "item";
                tblItemCategory = "item_category_item";
                tblCoItem = "coitem";
                tblPickList = "pick_list_ref";
                tblShipmentLine = "shipment_line";
                tblShipmentSeq = "shipment_seq";
            }

            using (IDbConnection erp = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = "Select Itc.* ";
                query += "From " + tblShipmentSeq + " seq ";
                query += "inner join " + tblShipmentLine + " line on line.shipment_id = seq.shipment_id and line.shipment_line = seq.shipment_line ";
                query += "inner join " + tblPickList + " as pick_list_ref on pick_list_ref.pick_list_id = line.pick_list_id and pick_list_ref.[sequence] = line.pick_list_ref_sequence ";
                query += "inner join " + tblCoItem + " as coitem on coitem.co_num = pick_list_ref.ref_num and coitem.co_line = pick_list_ref.ref_line_suf ";
                query += "inner join " + tblItems + " as It on It.Item = coitem.Item ";
                query += "inner join " + tblItemCategory + " as Itc on Itc.Item = It.Item ";
                // The qty_picked and shipment_seq conditions match LoadItemsByshipmentId, so
                // categories are found for the same set of items.
                query += "Where pick_list_ref.qty_picked > 0 and seq.shipment_seq = 1 and line.shipment_id = @shipment_id " + filter;

                items = erp.Query<dynamic>(query, new { shipment_id = shipmentId, site_ref = siteRef }).ToList();
            }

            return items;
        }


        /// <summary>
        /// Returns the contract price with the latest effect_date for the customer and item. When
        /// no row exists, Dapper's ExecuteScalar&lt;decimal&gt; yields 0. Each call opens its own
        /// connection.
        /// </summary>
        internal decimal GetAltPrice(string custNum, string item, ref OrderDetail orderDetail)
        {
            decimal priceValue;
            string tblItemCustPrice = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tblItemCustPrice = "itemcustprice_mst";
            }
            else
            {
                tblItemCustPrice = "itemcustprice";
            }

            using (IDbConnection erp = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                // string.Format inserts only the version-dependent table name; customer and item
                // are passed as query parameters.
                string query = string.Format("Select Top 1 cont_price From {0} where cust_num = @cust_num and item = @item Order by effect_date Desc", tblItemCustPrice);
                priceValue = erp.ExecuteScalar<decimal>(query, new { cust_num = custNum, item = item });
            }
            return priceValue;
        }
        /// <summary>
        /// Returns the customer order headers for every order referenced by a picked pick-list
        /// reference on the shipment. Unlike the other lookups, it has no site filter in either
        /// version. Any exception is logged with its full text and then thrown again to the caller.
        /// </summary>
        internal List<dynamic> GetCoByShipmentId(string shipmentId)
        {
            List<dynamic> items = new List<dynamic>();
            try
            {
                string tblRef = "", tblLine = "", tblCo = "";
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    tblRef = "pick_list_ref_mst";
                    tblLine = "shipment_line_mst";
                    tblCo = "co_mst";
                }
                else
                {
                    tblRef = "pick_list_ref";
                    tblLine = "shipment_line";
                    tblCo = "co";
                }

                using (IDbConnection erp = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    // The subquery collects distinct order numbers from picked references on the
                    // shipment's pick lists, so each order header is returned once even when it
                    // spans many lines.
                    string query = "Select * From " + tblCo + " Where co_num in " +
                        "(Select DISTINCT ref_num From " + tblRef + " Where qty_picked > 0 and pick_list_id in" +
                        "(select pick_list_id from " + tblLine + " where shipment_id = @shipment_id))";

                    items = erp.Query<dynamic>(query, new { shipment_id = shipmentId }).ToList();
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Error in GetCoByShipmentId: " + ex.ToString(), "", "GetCoByShipmentId");
                throw ex;
            }
            return items;
        }
    }
}
