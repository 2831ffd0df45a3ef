/*
 * Loads a Syteline shipment as an Order for the pack step and writes freight back to it. Every
 * lookup picks between the site-scoped "_mst" tables, filtered by site_ref, when the configured
 * Syteline version is Nine, and the plain tables otherwise. LoadBySalesOrder reads the shipment
 * and stops with a LoadError if it is missing or already shipped. Otherwise it gathers the related
 * customer, address, ship code, customer orders, lines, sequences, pick lists and packages, fills
 * the Order, gets detail lines from PackDetailRepositoryDapper and totals them. UpdateFreight
 * writes freight to the shipment, then to the first customer order found through its pick lists,
 * using PickRepositoryDapper.
 */
using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;  
using EvlaVia.Configuration.Helpers;
using EvlaVia.Entity.Dynamic; 
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Syteline.Library.Helpers;
using EvlaVia.Syteline.Library.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;
using EvlaVia.Syteline.Library.Repository.PickPackShip.Pick;

namespace EvlaVia.Syteline.Library.Repository.PickPackShip.Pack
{
    /// <summary>
    /// Pack-side repository: the Order it builds is keyed by shipment id rather than customer order
    /// number, although the base method is named for sales orders.
    /// </summary>
    public class PackRepositoryDapper : OrderRepositoryDapper
    {
        /// <summary>
        /// Builds the pack Order for a shipment id. On a missing or shipped shipment it returns an
        /// Order with only ids, LoadError and IsAllowShipment=false set. Otherwise every fetched
        /// row is also attached to ERPEntities in its raw dynamic form.
        /// </summary>
        internal override Order LoadBySalesOrder(string orderId)
        {
            // These stay null or empty when their lookups are skipped or find nothing, and the
            // later mapping code checks them before use.
            dynamic shipment = null;
            dynamic soldAddr = null;
            dynamic customerAddr = null;
            dynamic shipCode = null;
            List<dynamic> coList = new List<dynamic>();
            List<dynamic> linesList = new List<dynamic>();
            List<dynamic> pickList = new List<dynamic>();
            List<dynamic> seqList = new List<dynamic>();

            // Get packages data
            List<dynamic> packList = GetShipmentPackages(orderId);

            // OrderId and SalesOrder both hold the shipment id, so the messages below show the
            // shipment id.
            Order packOrder = new Order();
            packOrder.OrderId = orderId;
            packOrder.SalesOrder = orderId;
            string errorMessage = $"Shipment record not found for Order: {packOrder.SalesOrder}";
            string shippedErrorMessage = $"Shipment Id {packOrder.SalesOrder} has already shipped.";
            
            // Both branches run the same sequence of queries, and each branch uses one connection
            // for all of them. They differ only in table names and site_ref filters.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
                {
                    // The site from SytelineHelper is used only to find the shipment. Every later
                    // query in this branch filters by the site_ref stored on the shipment row
                    // instead.
                    string siteRef = SytelineHelper.GetSiteRef();
                    // FirstOrDefault yields null when no shipment matches, which the next check
                    // turns into a load error.
                    shipment = db.Query<dynamic>("Select * From shipment_mst where site_ref = @site_ref and shipment_id = @shipment_id", new { site_ref = siteRef, shipment_id = orderId }).FirstOrDefault();
                    if (shipment == null)
                    {
                        packOrder.LoadError = errorMessage;
                        packOrder.IsAllowShipment = false;
                        LogHelper.LogMessage(packOrder.LoadError);
                        return packOrder;
                    }
                    // Status "S" is treated as already shipped, per the message, and blocks
                    // packing.
                    if (shipment.status == "S")
                    {
                        packOrder.LoadError = shippedErrorMessage;
                        packOrder.IsAllowShipment = false;
                        LogHelper.LogMessage(packOrder.LoadError);
                        return packOrder;
                    }

                    // Customer rows are keyed by both number and sequence, so neither lookup runs
                    // unless both values are present on the shipment.
                    if (shipment.cust_num != null && shipment.cust_seq != null)
                    {
                        // soldAddr holds the customer row and customerAddr the custaddr row. Both
                        // use the same key, and either may still come back null.
                        string query = $"Select * From customer_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        soldAddr = db.Query<dynamic>(query, new { site_ref = shipment.site_ref, cust_num = shipment.cust_num, cust_seq = shipment.cust_seq }).FirstOrDefault();
                        query = $"Select * From custaddr_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        customerAddr = db.Query<dynamic>(query, new { site_ref = shipment.site_ref, cust_num = shipment.cust_num, cust_seq = shipment.cust_seq }).FirstOrDefault();
                    }
                    if (shipment.ship_code != null)
                    {
                        string query = $"Select * From shipcode_mst where site_ref = @site_ref and ship_code = @ship_code";
                        shipCode = db.Query<dynamic>(query, new { site_ref = shipment.site_ref, ship_code = shipment.ship_code }).FirstOrDefault();
                    }
                    // Customer orders are reached through shipment_line to pick_list_ref. The IN
                    // clause returns each matching co row once, even when several pick lists
                    // reference it.
                    var query2 = "select * from co_mst where co_num in (select distinct ref_num FROM pick_list_ref_mst where pick_list_id in (select pick_list_id from shipment_line_mst where site_ref = @site_ref and shipment_id = @shipment_id))";
                    coList = db.Query<dynamic>(query2, new { site_ref = shipment.site_ref, shipment_id = orderId }).ToList();
                    string query3 = "Select * From shipment_line_mst Where site_ref = @site_ref and shipment_id = @shipment_id";
                    linesList = db.Query<dynamic>(query3, new { site_ref = shipment.site_ref, shipment_id = orderId }).ToList();
                    string query4 = "Select * From shipment_seq_mst Where site_ref = @site_ref and shipment_id = @shipment_id";
                    seqList = db.Query<dynamic>(query4, new { site_ref = shipment.site_ref, shipment_id = orderId }).ToList();
                    // Pick lists are the ones named by this shipment's lines, filtered by site on
                    // both the outer and inner query.
                    string query5 = "Select * From pick_list_mst where site_ref = @site_ref and pick_list_id in(Select pick_list_id from shipment_line_mst where site_ref = @site_ref and shipment_id = @shipment_id)";
                    pickList = db.Query<dynamic>(query5, new { site_ref = shipment.site_ref, shipment_id = orderId }).ToList();
                }
            }
            else
            {
                using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
                {
                    // The non-Nine tables have no site_ref column in these queries, so lookups are
                    // by shipment_id alone.
                    shipment = db.Query<dynamic>("Select * From shipment where shipment_id = @shipment_id", new { shipment_id = orderId }).FirstOrDefault();
                    if (shipment == null)
                    {
                        packOrder.LoadError = errorMessage;
                        packOrder.IsAllowShipment = false;
                        LogHelper.LogMessage(packOrder.LoadError);
                        return packOrder;
                    }
                    if (shipment.status == "S")
                    {
                        packOrder.LoadError = shippedErrorMessage;
                        packOrder.IsAllowShipment = false;
                        LogHelper.LogMessage(packOrder.LoadError);
                        return packOrder;
                    }

                    if (shipment.cust_num != null && shipment.cust_seq != null)
                    {
                        string query = $"Select * From customer where cust_num = @cust_num and cust_seq = @cust_seq";
                        soldAddr = db.Query<dynamic>(query, new { cust_num = shipment.cust_num, cust_seq = shipment.cust_seq }).FirstOrDefault();
                        query = $"Select * From custaddr where cust_num = @cust_num and cust_seq = @cust_seq";
                        customerAddr = db.Query<dynamic>(query, new { cust_num = shipment.cust_num, cust_seq = shipment.cust_seq }).FirstOrDefault();
                    }
                    if (shipment.ship_code != null)
                    {
                        string query = $"Select * From shipcode Where ship_code = @ship_code";
                        shipCode = db.Query<dynamic>(query, new { ship_code = shipment.ship_code }).FirstOrDefault();
                    }
                    var query2 = "Select * From co where co_num in (Select distinct ref_num From pick_list_ref where pick_list_id in (Select pick_list_id From shipment_line where shipment_id = @shipment_id))";
                    coList = db.Query<dynamic>(query2, new { shipment_id = orderId }).ToList();
                    string query3 = "Select * From shipment_line Where shipment_id = @shipment_id";
                    linesList = db.Query<dynamic>(query3, new { shipment_id = orderId }).ToList();
                    string query4 = "Select * From shipment_seq Where shipment_id = @shipment_id";
                    seqList = db.Query<dynamic>(query4, new { shipment_id = orderId }).ToList();
                    string query5 = "Select * From pick_list where pick_list_id in(Select pick_list_id from shipment_line where shipment_id = @shipment_id)";
                    pickList = db.Query<dynamic>(query5, new { shipment_id = orderId }).ToList();
                }
            }

            // assign shipment properties
            packOrder.OrderStatus = string.IsNullOrWhiteSpace(shipment.status) ? "" : shipment.status;
            // ship_code is copied as stored and may be null, unlike the fields below that fall
            // back to "".
            packOrder.ShipViaCode = shipment.ship_code; ;
            packOrder.ShipViaDesc = shipCode != null && shipCode.description != null ? shipCode.description : "";
            // The shipment id doubles as the invoice number, and ReqShipDate below is simply the
            // current time.
            packOrder.InvoiceNumber = shipment.shipment_id.ToString();
            packOrder.PoNumber1 = "";
            packOrder.JobNumber = "";
            packOrder.OrderType = "";
            packOrder.ReqShipDate = DateTime.Now;
            packOrder.InvoiceTerms = "";
            packOrder.Salesperson = "";
            packOrder.WarehouseCode = string.IsNullOrWhiteSpace(shipment.whse) ? "" : shipment.whse;
            packOrder.Warehouse = "";
            packOrder.Branch = "";
            packOrder.Area = "";
            packOrder.IsOrderSerialNumberReq = false;
            packOrder.Operator = "";
            packOrder.CustomerNumber = string.IsNullOrWhiteSpace(shipment.cust_num) ? "" : shipment.cust_num;
            packOrder.SpecialInstructions = "";
            if (customerAddr != null)
            {
                string customerAddress1 = "";
                string customerAddress2 = "";
                // Column names such as "addr##1" cannot be read as dynamic members, so the row is
                // read as a dictionary. A missing key yields a default pair whose Value is null,
                // leaving the address as "".
                KeyValuePair<string, Object>  addrResult = ((IDictionary<string, Object>)customerAddr).FirstOrDefault(p => p.Key == "addr##1");
                var address1 = addrResult.Value;
                addrResult = ((IDictionary<string, Object>)customerAddr).FirstOrDefault(p => p.Key == "addr##2");
                var address2 = addrResult.Value;
                if (address1 != null)
                {
                    customerAddress1 = address1.ToString();
                }
                if (address2 != null)
                {
                    customerAddress2 = address2.ToString();
                }
                // Ship-to and sold-to fields are both filled from the same custaddr row.
                packOrder.ShipCustomerName = customerAddr.name;
                packOrder.ShipPostalCode = customerAddr.zip;
                // A null currency on the address falls back to "USD".
                packOrder.CurrencyCode = customerAddr.curr_code ?? "USD";
                packOrder.SoldCustomerName = customerAddr.name;
                packOrder.SoldAddress1 = customerAddress1;
                packOrder.SoldAddress2 = customerAddress2;
                packOrder.SoldCity = customerAddr.city;
                packOrder.SoldStateProv = customerAddr.state;
                packOrder.SoldCountryName = customerAddr.country;
                packOrder.SoldPostalCode = customerAddr.zip;

                var customer = new Customer();
                customer.Name = customerAddr.name;
                customer.MasterAccount = "";
                // The customer type comes from the customer row, while the name comes from the
                // address row.
                customer.CustomerType = soldAddr.cust_type;
                // Null or 0 means not on hold and 1 means on hold. Any other value leaves
                // IsCustomerOnHold at its existing value.
                if (customerAddr.credit_hold == null || customerAddr.credit_hold == 0)
                {
                    packOrder.IsCustomerOnHold = false;
                }
                else if (customerAddr.credit_hold == 1)
                {
                    packOrder.IsCustomerOnHold = true;
                }
                packOrder.Customer = customer;
            }
            // Order Detail
            packOrder.OrderDetails = packDetailRepositoryDapper.LoadOrderDetailsBySalesOrder(orderId, packOrder);
            // Goods charge excludes lines flagged as freight or misc. The != true tests count null
            // flags as goods. Example: a 10.00 goods line plus a 5.00 freight line give 10.00
            // here.
            packOrder.OrdTotalGoodsCharge = (decimal)packOrder.OrderDetails.Where(p => p.IsFreightCharge != true && p.IsMiscCharge != true).Sum(p => p.TotalLineCharge);
            packOrder.OrderedValue = packOrder.OrderDetails.Sum(p => p.OrderedValue);
            // The invoice total sums every line, so the example above gives 15.00.
            CalculateTotalInvoiceCharge(packOrder);
            packOrder.OrdTotalGoodsCost = packOrder.OrderDetails.Select(p => p.TotalLineCost).Sum();
            // Weight is derived from the detail lines, so it must follow the detail load.
            packOrder.OrderWeight = CalcOrderWeight(packOrder);

            // Entities are appended in a fixed order: shipment, custaddr, customer, shipcode, then
            // every co, line, sequence, pick list and package row. EntityName carries the table
            // name for the active version.
            packOrder.ERPEntities = new List<EvlaViaEntity>();
            EvlaViaEntity erpEntityShipment = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
            erpEntityShipment.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipment_mst" : "shipment";
            // The shipment entity is always present, because any null shipment returned earlier.
            erpEntityShipment.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipment);
            packOrder.ERPEntities.Add(erpEntityShipment);

            if (customerAddr != null)
            {
                EvlaViaEntity erpEntityCustAddr = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntityCustAddr.EntityName= Config.ERP.Syteline.Version == SytelineVersions.Nine ? "custaddr_mst" : "custaddr";
                erpEntityCustAddr.EntityObject = DynamicEntityHelper.CreateEntityDapper(customerAddr);
                packOrder.ERPEntities.Add(erpEntityCustAddr);
            }

            if (soldAddr != null)
            {
                EvlaViaEntity erpEntityCustomer = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntityCustomer.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "customer_mst" : "customer";
                erpEntityCustomer.EntityObject = DynamicEntityHelper.CreateEntityDapper(soldAddr);
                packOrder.ERPEntities.Add(erpEntityCustomer);
            }

            if (shipCode != null)
            {
                EvlaViaEntity erpEntityShipCode = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntityShipCode.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipcode_mst" : "shipcode";
                erpEntityShipCode.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipCode);
                packOrder.ERPEntities.Add(erpEntityShipCode);
            }

            // Each customer order row becomes its own entity. An empty list adds none.
            foreach (dynamic item in coList)
            {
                EvlaViaEntity erpEntityCO = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntityCO.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "co_mst" : "co";
                erpEntityCO.EntityObject = DynamicEntityHelper.CreateEntityDapper(item);
                packOrder.ERPEntities.Add(erpEntityCO);
            }

            foreach (dynamic item in linesList)
            {
                EvlaViaEntity erpEntityLine = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntityLine.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipment_line_mst" : "shipment_line";
                erpEntityLine.EntityObject = DynamicEntityHelper.CreateEntityDapper(item);
                packOrder.ERPEntities.Add(erpEntityLine);
            }

            foreach (dynamic item in seqList)
            {
                EvlaViaEntity erpEntitySeq = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntitySeq.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipment_seq_mst" : "shipment_seq";
                erpEntitySeq.EntityObject = DynamicEntityHelper.CreateEntityDapper(item);
                packOrder.ERPEntities.Add(erpEntitySeq);
            }

            foreach (dynamic item in pickList)
            {
                EvlaViaEntity erpEntityPick = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntityPick.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "pick_list_mst" : "pick_list";
                erpEntityPick.EntityObject = DynamicEntityHelper.CreateEntityDapper(item);
                packOrder.ERPEntities.Add(erpEntityPick);
            }

            // Package rows were read at the very start, before the shipment was validated. They
            // are attached only on the success path.
            foreach (dynamic item in packList)
            {
                EvlaViaEntity erpEntityPack = new EvlaViaEntity(EvlaViaEntityType.Dynamic);
                erpEntityPack.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipment_package_mst" : "shipment_package";
                erpEntityPack.EntityObject = DynamicEntityHelper.CreateEntityDapper(item);
                packOrder.ERPEntities.Add(erpEntityPack);
            }

            return packOrder;
        }

        // Get shipment packages
        private List<dynamic> GetShipmentPackages(string shipmentId)
        {
            // Returns every package row for the shipment, or an empty list when there are none.
            List<dynamic> packList = new List<dynamic>();
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                string siteRef = SytelineHelper.GetSiteRef();
                using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
                {
                    var query3 = "Select * From shipment_package_mst where shipment_id = @shipment_id and site_ref = @site_ref";
                    packList = db.Query<dynamic>(query3, new { shipment_id = shipmentId, site_ref = siteRef }).ToList();
                }
            }
            else
            {
                using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
                {
                    var query3 = "Select * From shipment_package where shipment_id = @shipment_id";
                    packList = db.Query<dynamic>(query3, new { shipment_id = shipmentId }).ToList();
                }
            }
            return packList;
        }

        // Get package types
        private List<dynamic> GetPackageTypes()
        {
            // Only the Nine branch queries package types. Other versions always get an empty list.
            List<dynamic> packTypes = new List<dynamic>();
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                string siteRef = SytelineHelper.GetSiteRef();
                using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
                {
                    var query3 = "Select * From package_type_mst where site_ref = @site_ref";
                    packTypes = db.Query<dynamic>(query3, new { site_ref = siteRef }).ToList();
                }
            }
            return packTypes;
        }

        /// <summary>
        /// Sums TotalLineCharge over all detail lines, including freight and misc lines, into
        /// OrdTotalInvoiceCharge.
        /// </summary>
        private void CalculateTotalInvoiceCharge(Order order)
        {
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
        }

        /// <summary>
        /// Weight is the sum of shipped quantity times item weight per line. Example: lines of 3 ×
        /// 2.5 and 2 × 1 give 9.5.
        /// </summary>
        private decimal CalcOrderWeight(Order order)
        {
            decimal orderWeight = 0;
            foreach (OrderDetail orderDetail in order.OrderDetails)
            {
                orderWeight += Convert.ToDecimal(orderDetail.ShipQty) * Convert.ToDecimal(orderDetail.ItemWeight);
            }
            return orderWeight;
        }

        /// <summary>
        /// The shipment id must parse as an integer: Convert.ToInt32 throws on non-numeric text.
        /// freightCost goes to col_freight_charges and freightCharge to ppd_freight_charges.
        /// </summary>
        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
            int orderIdInt = Convert.ToInt32(orderId);
            SytelineShipment shipment = new SytelineShipment();
            shipment.shipment_id = orderIdInt;
            shipment.col_freight_charges = freightCost;
            shipment.ppd_freight_charges = freightCharge;
            // The table and column mappings let Database.Update write SytelineShipment to the
            // table and column names of the active version.
            var sytelineMapping = SytelineHelper.GetSytelineTableVersion();
            var columnMapping = SytelineHelper.GetSytelineColumnVersion();
            using (SqlConnection con = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                Database db = new Database(con);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    // On version Nine the site is set on this connection before the update runs.
                    SytelineHelper.SetSiteRef(con);
                }
                db.Update(shipment, sytelineMapping, columnMapping);
            }

            // Runs after the shipment connection is disposed, and always follows the shipment
            // update.
            UpdateFirstOrderFreight(orderId, freightCost, freightCharge);
        }

        /// <summary>
        /// Copies the same freight values onto the customer order behind the shipment. Nothing
        /// happens when no reference number is found.
        /// </summary>
        private void UpdateFirstOrderFreight(string orderId, decimal freightCost, decimal freightCharge)
        {
            // ExecuteScalar returns null when the query finds no row, which is the case the check
            // below handles.
            string refNum = GetFirstRefNum(orderId);
            if(refNum == null)
            {
                return;
            }
            PickRepositoryDapper pickRepositoryDapper = new PickRepositoryDapper();
            pickRepositoryDapper.UpdateFreightByRefNum(refNum, freightCost, freightCharge);
        }

        /// <summary>
        /// Returns a ref_num linked to the shipment through its lines' pick lists, or null when
        /// none exists.
        /// </summary>
        public string GetFirstRefNum(string orderId)
        {
            string refNum = "";
            string sql = "";
            string refTable = "";
            string pickListSql = "";
            string siteRef = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                refTable = "pick_list_ref_mst";
                pickListSql = "shipment_line_mst";
                siteRef = SytelineHelper.GetSiteRef();
                // TOP 1 has no ORDER BY, so when several ref_num values match, which one comes
                // back is left to the database.
                sql = $"select TOP 1 ref_num FROM {refTable} where site_ref = @site_ref and pick_list_id in (select pick_list_id from {pickListSql} where shipment_id = @shipment_id and site_ref = @site_ref)";
            }
            else
            {
                refTable = "pick_list_ref";
                pickListSql = "shipment_line";
                sql = $"select TOP 1 ref_num FROM {refTable} where pick_list_id in (select pick_list_id from {pickListSql} where shipment_id = @shipment_id)";
            }
            using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                // site_ref is always passed. On non-Nine it is "" and the SQL never references it.
                refNum = db.ExecuteScalar<string>(sql, new { shipment_id = orderId, site_ref = siteRef });
            }
            return refNum;
        }

        /// <summary>
        /// Here orderId is matched against co_num, a customer order number rather than a shipment
        /// id. It returns the first matching custaddr row or null.
        /// </summary>
        internal dynamic GetCustAddrByOrderId(string orderId)
        {
            dynamic custAddr = null;
            string query = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                // The address is found by joining on the order's cust_num and cust_seq. The query
                // applies no site_ref filter on either version.
                query = "Select cad.* From custaddr_mst cad inner join co_mst co on cad.cust_num = co.cust_num and cad.cust_seq = co.cust_seq where co.co_num = @co_num";
            }
            else
            {
                 query = "Select cad.* From custaddr cad inner join co on cad.cust_num = co.cust_num and cad.cust_seq = co.cust_seq where co.co_num = @co_num";
            }
            using (IDbConnection db = new SqlConnection(((DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
            {
                custAddr = db.Query<dynamic>(query, new { co_num = orderId }).FirstOrDefault();
            }
            return custAddr;
        }

        /// <summary>
        /// Each repository instance creates one detail repository, which LoadBySalesOrder uses to
        /// load the order lines.
        /// </summary>
        private PackDetailRepositoryDapper packDetailRepositoryDapper = new PackDetailRepositoryDapper();
    }
}
