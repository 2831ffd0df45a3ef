/*
 * Loads a Syteline customer order and its customer, address and ship-code rows with Dapper, maps
 * them onto an Order, and writes the freight charge back to the order row. Table names depend on
 * the configured Syteline version: version Nine reads the _mst tables and filters customer,
 * address and ship-code lookups by the order's site_ref, while other versions read the unsuffixed
 * tables without site_ref. After the header fields are mapped, the order lines come from
 * CustomerDetailRepositoryDapper, and the totals and weight are then computed from those lines.
 * Each raw row that was fetched is attached to the order as an ERP entity.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Syteline.Library.Models;
using EvlaVia.Syteline.Library.Repository.CO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.Syteline.Library.Helpers;
using static EvlaVia.Syteline.Library.Helpers.SytelineHelper;
using EvlaVia.Helpers;

namespace EvlaVia.Syteline.Library.Repository.CO
{
    /// <summary>
    /// Supplies the Syteline-specific bodies for the order-loading and freight-update members
    /// declared on OrderRepositoryDapper, plus lookup helpers that each open their own connection.
    /// </summary>
    public class CustomerOrderRepositoryDapper : OrderRepositoryDapper
    {
        /// <summary>
        /// One detail repository per instance, used only to load the order lines inside
        /// LoadBySalesOrder.
        /// </summary>
        private CustomerDetailRepositoryDapper customerDetailRepositoryDapper = new CustomerDetailRepositoryDapper();

        /// <summary>
        /// Returns null when no co row matches orderId. Every lookup takes FirstOrDefault, so if
        /// several rows match, only the first is used.
        /// </summary>
        internal override Order LoadBySalesOrder(string orderId)
        {

            Order order = new Order() { OrderId = orderId };

            dynamic coMst = null;
            dynamic custAddr = null;
            dynamic customerMst = null;
            dynamic shipCode = null;

            order.SalesOrder = orderId;

            // Both branches run the same sequence of lookups. Only the table names differ, and
            // version Nine adds the site_ref filter taken from the co row.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    string queryCO = "Select * From co_mst where co_num = @co_num";
                    coMst = db.Query<dynamic>(queryCO, new { co_num = orderId }).FirstOrDefault();

                    if (coMst == null)
                    {
                        LogHelper.LogMessage("co record is not found for Order : " + order.SalesOrder);
                        return null;
                    }

                    // The customer and address queries run only when both cust_num and cust_seq
                    // are present. Otherwise customerMst and custAddr stay null and the whole
                    // address and customer section below is skipped.
                    if (coMst.cust_num != null && coMst.cust_seq != null)
                    {
                        string queryCustomerMst = "Select * From customer_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        customerMst = db.Query<dynamic>(queryCustomerMst, new { site_ref = coMst.site_ref, cust_num = coMst.cust_num, cust_seq = coMst.cust_seq }).FirstOrDefault();

                        string queryCustAddr = "Select * From custaddr_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        custAddr = db.Query<dynamic>(queryCustAddr, new { site_ref = coMst.site_ref, cust_num = coMst.cust_num, cust_seq = coMst.cust_seq }).FirstOrDefault();
                    }


                    // With no ship_code, shipCode stays null, so ShipViaDesc becomes empty and no
                    // shipcode entity is attached.
                    if (coMst.ship_code != null)
                    {
                        string queryCode = "Select * From shipcode_mst where site_ref = @site_ref and ship_code = @ship_code";
                        shipCode = db.Query<dynamic>(queryCode, new { site_ref = coMst.site_ref, ship_code = coMst.ship_code }).FirstOrDefault();
                    }
                }
            }
            else
            {
                using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    string queryCO = "Select * From co where co_num = @co_num";
                    coMst = db.Query<dynamic>(queryCO, new { co_num = orderId }).FirstOrDefault();

                    if (coMst == null)
                    {
                        LogHelper.LogMessage("co record is not found for Order : " + order.SalesOrder);
                        return null;
                    }

                    if (coMst.cust_num != null && coMst.cust_seq != null)
                    {
                        string queryCustomerMst = "Select * From customer where cust_num = @cust_num and cust_seq = @cust_seq";
                        customerMst = db.Query<dynamic>(queryCustomerMst, new { cust_num = coMst.cust_num, cust_seq = coMst.cust_seq }).FirstOrDefault();

                        string queryCustAddr = "Select * From custaddr where cust_num = @cust_num and cust_seq = @cust_seq";
                        custAddr = db.Query<dynamic>(queryCustAddr, new { cust_num = coMst.cust_num, cust_seq = coMst.cust_seq }).FirstOrDefault();
                    }


                    if (coMst.ship_code != null)
                    {
                        string queryCode = "Select * From shipcode where ship_code = @ship_code";
                        shipCode = db.Query<dynamic>(queryCode, new { ship_code = coMst.ship_code }).FirstOrDefault();
                    }
                }
            }

            // Text fields that are null or whitespace become empty strings. ShipViaCode, Operator
            // and OrderDate are copied unchanged, so they can be null.
            order.OrderStatus = string.IsNullOrWhiteSpace(coMst.stat) ? "" : coMst.stat;
            order.ShipViaCode = coMst.ship_code;
            order.ShipViaDesc = shipCode == null || shipCode.description == null ? "" : shipCode.description;
            order.InvoiceNumber = coMst.co_num;
            order.PoNumber1 = string.IsNullOrWhiteSpace(coMst.cust_po) ? "" : coMst.cust_po;
            order.JobNumber = "";
            order.OrderType = string.IsNullOrWhiteSpace(coMst.type) ? "" : coMst.type;
            // The required ship date is the current local time at load, not a value read from the
            // order row.
            order.ReqShipDate = DateTime.Now;
            order.InvoiceTerms = string.IsNullOrWhiteSpace(coMst.terms_code) ? "" : coMst.terms_code;
            order.Salesperson = string.IsNullOrWhiteSpace(coMst.slsman) ? "" : coMst.slsman;
            order.WarehouseCode = string.IsNullOrWhiteSpace(coMst.whse) ? "" : coMst.whse;
            order.Warehouse = "";
            order.Branch = "";
            order.Area = "";
            order.Operator = coMst.taken_by;
            order.CustomerNumber = string.IsNullOrWhiteSpace(coMst.cust_num) ? "" : coMst.cust_num;
            order.IsOrderSerialNumberReq = false;
            order.SpecialInstructions = "";
            order.OrderDate = coMst.order_date;
            if (custAddr != null)
            {
                string shipAddress1 = "";
                string shipAddress2 = "";
                // Dapper rows can be read as IDictionary<string, object>, which allows columns
                // whose names contain ## to be fetched by key. If the key is absent, the default
                // pair has a null Value, and the address line stays empty.
                var sAddr1 = (custAddr as IDictionary<string, object>).FirstOrDefault(p => p.Key == "addr##1").Value;
                var sAddr2 = (custAddr as IDictionary<string, object>).FirstOrDefault(p => p.Key == "addr##2").Value;

                if (sAddr1 != null)
                {
                    shipAddress1 = sAddr1.ToString();
                }

                if (sAddr2 != null)
                {
                    shipAddress2 = sAddr2.ToString();
                }

                // The ship and sold fields both come from the same custaddr row. Only the first
                // two address lines are carried into SoldAddress1 and SoldAddress2.
                order.ShipCustomerName = custAddr.name;
                order.ShipPostalCode = custAddr.zip;
                // When the address row has no currency code, the order currency falls back to USD.
                order.CurrencyCode = custAddr.curr_code == null ? "USD" : custAddr.curr_code;
                order.SoldCustomerName = custAddr.name;
                order.SoldAddress1 = shipAddress1;
                order.SoldAddress2 = shipAddress2;
                order.SoldCity = custAddr.city;
                order.SoldStateProv = custAddr.state;
                order.SoldCountryName = custAddr.country;
                order.SoldPostalCode = custAddr.zip;

                //Customer Detail
                Customer customer = new Customer();
                customer.Name = custAddr.name;
                customer.MasterAccount = "";
                // Customer type comes from the customer row fetched together with the address,
                // under the same cust_num and cust_seq condition.
                customer.CustomerType = customerMst.cust_type;
                // A credit_hold of null or 0 means the customer is not on hold, and 1 means on
                // hold. Any other value leaves IsCustomerOnHold at its existing value.
                if (custAddr.credit_hold == null || custAddr.credit_hold == 0)
                {
                    order.IsCustomerOnHold = false;
                }
                else if (custAddr.credit_hold == 1)
                {
                    order.IsCustomerOnHold = true;
                }
                order.Customer = customer;
                //End Customer Detail
            }

            // Lines are loaded after the header is mapped because the partly filled order is
            // passed along with the id. Every total below depends on these lines.
            order.OrderDetails = customerDetailRepositoryDapper.LoadOrderDetailsBySalesOrder(orderId, order);

            //Total calc
            order.OrdTotalGoodsCharge = order.OrderDetails.Where(p => !p.IsFreightCharge && !p.IsMiscCharge).Sum(p => p.TotalLineCharge);
            // OrderedValue sums every line, and the goods charge above skips freight and misc
            // lines. For example, a goods line charged 100 and a freight line charged 20 give a
            // goods charge of 100 and an invoice charge of 120.
            order.OrderedValue = order.OrderDetails.Sum(p => p.OrderedValue);
            CalculateTotalInvoiceCharge(order);
            order.OrdTotalGoodsCost = order.OrderDetails.Select(p => p.TotalLineCost).Sum();
            // Weight is summed over all lines, including freight and misc lines.
            order.OrderWeight = CalcOrderWeight(order);

            // The co row is always attached. The address, customer and ship-code rows are attached
            // only when they were found, and each entity name follows the same version rule as the
            // queries.
            order.ERPEntities = new List<EvlaViaEntity>();
            var entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "co_mst" : "co";
            entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(coMst);
            order.ERPEntities.Add(entity);
            if (custAddr != null)
            {
                entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "custaddr_mst" : "custaddr";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(custAddr);
                order.ERPEntities.Add(entity);
            }
            if (customerMst != null)
            {
                entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "customer_mst" : "customer";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(customerMst);
                order.ERPEntities.Add(entity);
            }
            if (shipCode != null)
            {
                entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipcode_mst" : "shipcode";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipCode);
                order.ERPEntities.Add(entity);
            }

            return order;
        }

        /// <summary>
        /// Sums TotalLineCharge over every line, with no exclusion of freight or misc lines.
        /// </summary>
        private void CalculateTotalInvoiceCharge(Order order)
        {
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
        }

        /// <summary>
        /// Multiplies shipped quantity, not ordered quantity, by item weight for each line. For
        /// example, lines of 3 × 2.5 and 2 × 1 give 9.5.
        /// </summary>
        private decimal CalcOrderWeight(Order order)
        {
            decimal totalWeight = 0;
            foreach (OrderDetail detail in order.OrderDetails)
            {
                totalWeight += (Convert.ToDecimal(detail.ShipQty) * Convert.ToDecimal(detail.ItemWeight));
            }

            return totalWeight;
        }

        /// <summary>
        /// Builds a SytelineOrder holding only co_num and freight, with freight set to
        /// freightCharge. Database.Update then writes it using the table and column naming that
        /// SytelineHelper returns for the current version.
        /// </summary>
        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
            SytelineOrder order = new SytelineOrder();
            order.freight = freightCharge;
            order.co_num = orderId;
            var coMstType = SytelineHelper.GetSytelineTableVersion();
            var coMstColType = SytelineHelper.GetSytelineColumnVersion();
            using (SqlConnection conn = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var database = new EvlaVia.Entity.Dynamic.Database(conn);
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                {
                    // Only for version Nine, SetSiteRef runs on the same open connection before
                    // the update is issued.
                    SytelineHelper.SetSiteRef(conn);
                }
                database.Update(order, coMstType, coMstColType);
            }
        }
        /// <summary>
        /// Returns the raw co row for the order, or null when none matches. The variable names in
        /// the address lookup below follow the same pattern even though that method returns an
        /// address row.
        /// </summary>
        internal dynamic GetCOByOrderId(string orderId)
        {
            dynamic coMst = null;
            string queryCO = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                queryCO = "Select * From co_mst where co_num = @co_num";
            }
            else
            {
                queryCO = "Select * From co where co_num = @co_num";
            }
            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                coMst = db.Query<dynamic>(queryCO, new { co_num = orderId }).FirstOrDefault();
            }

            return coMst;
        }
        /// <summary>
        /// Finds the address through a join on cust_num and cust_seq between the address table and
        /// the co table. It returns the first joined row, or null when the order or its address is
        /// missing.
        /// </summary>
        internal dynamic GetCustAddrByOrderId(string orderId)
        {
            dynamic coMst = null;
            string queryCO = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                queryCO = "Select cad.* From custaddr_mst cad inner join co_mst co on cad.cust_num = co.cust_num and cad.cust_seq = co.cust_seq where co.co_num = @co_num";
            }
            else
            {
                queryCO = "Select cad.* From custaddr cad inner join co on cad.cust_num = co.cust_num and cad.cust_seq = co.cust_seq where co.co_num = @co_num";
            }

            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                coMst = db.Query<dynamic>(queryCO, new { co_num = orderId }).FirstOrDefault();
            }

            return coMst;

        }
        /// <summary>
        /// Returns every shipment row with the given tracking number, or an empty list when none
        /// match. The table name is inserted with string.Format from one of two fixed values, while
        /// the tracking number is passed as a query parameter.
        /// </summary>
        internal List<dynamic> GetShipmentIds(string masterTrackingNumber)
        {
            var _list = new List<dynamic>();
            string tblName = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                tblName = "shipment_mst";
            }
            else
            {
                tblName = "shipment";
            }
            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                string query = string.Format("Select * From {0} where tracking_number = @tracking_number", tblName);
                _list = db.Query<dynamic>(query, new { tracking_number = masterTrackingNumber }).ToList();
            }

            return _list;
        }
    }
}
