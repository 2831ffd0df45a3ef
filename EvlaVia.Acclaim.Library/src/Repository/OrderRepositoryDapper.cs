/*
 * Builds an Order for one shipment of an ERP sales order read over ODBC with Dapper. The id is
 * split into order number and shipment number, and the shp_con shipment row is fetched first. The
 * order, ord_2, ord_aux and customer rows are then read on the same connection. If the id is
 * malformed, the shipment is missing or the shipment is not in SHIP disposition, the method
 * returns early with LoadError set. Otherwise it maps fields from the rows, loads line details
 * through DetailRepositoryDapper, derives totals and weight from those details, and attaches each
 * fetched row as a named ERP entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Linq;
using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;

namespace EvlaVia.Acclaim.Library.Repository
{
    public class OrderRepositoryDapper
    {
        /// <summary>
        /// Loads the line details for an order; one instance is created with each repository.
        /// </summary>
        private DetailRepositoryDapper detailRepositoryDapper = new DetailRepositoryDapper();
        /// <summary>
        /// Prefix put in front of every table name in the queries below.
        /// </summary>
        private string dbUser = "EVMETEC.";
        /// <summary>
        /// Lookup problems are reported through LoadError and IsAllowShipment = false on the
        /// returned Order rather than by throwing. orderId must not be null, because Split is
        /// called on it directly.
        /// </summary>
        internal Order LoadBySalesOrder(string orderId)
        {
            dynamic shpConOrder = null;
            dynamic orderRow = null;
            dynamic ord2Row = null;
            dynamic ordAuxRow = null;
            dynamic customerRow = null;
            dynamic custAuxRow = null;
            dynamic custShipRow = null;
            string orderNumber = "";
            string orderLine = "";
            Order order = new Order();
            order.OrderId = orderId;
            order.SalesOrder = orderId;
            // "12345-007" gives orderNumber "12345" and orderLine "7". Segments after the second
            // dash are ignored, and "12345-000" gives an empty orderLine.
            string[] parts = orderId.Split(new char[1] { '-' });
            if (parts.Length < 2)
            {
                order.LoadError = "Order Id does not have shipment number: " + orderId;
                order.IsAllowShipment = false;
                LogHelper.LogMessage(order.LoadError, "", "LoadBySalesOrder");
                return order;
            }
            orderNumber = parts[0];
            orderLine = parts[1].TrimStart('0');
            using (IDbConnection connection = new OdbcConnection(Config.ERP.Acclaim.GetADONetConnectionString()))
            {
                // Dapper treats ?name? as a positional ODBC parameter and fills it from the
                // property of the same name on the anonymous object.
                string sql = "Select * From " + dbUser + "shp_con where ORD_NUMBER = ?orderNumber? and SHIP_NUMBER = ?orderLine?";

                // Only the first matching row is used; FirstOrDefault yields null when no row
                // matches.
                shpConOrder = connection.Query(sql, new { orderNumber, orderLine }).FirstOrDefault();


                //Order shipment not found
                if (shpConOrder == null)
                {
                    order.LoadError = "Order not found for Order Id: " + orderId;
                    order.IsAllowShipment = false;
                    LogHelper.LogMessage(order.LoadError, "", "LoadBySalesOrder");
                    return order;
                }

                // Only shipments whose disposition is still SHIP continue; any other value is
                // reported as completed.
                if (shpConOrder.TYPE_DISP != "SHIP")
                {
                    order.LoadError = "Order is completed: " + orderId;
                    order.IsAllowShipment = false;
                    LogHelper.LogMessage(order.LoadError, "", "LoadBySalesOrder");
                    return order;
                }

                // The order, ord_2 and ord_aux rows may each be null, which is why the later
                // mapping reads them with the null-conditional operator.
                string sql2 = "Select * From " + dbUser + "order where ORD_NUMBER = ?orderNumber?";
                orderRow = connection.Query(sql2, new { orderNumber }).FirstOrDefault();

                string sql3 = "Select * From " + dbUser + "ord_2 where ORD_NUMBER = ?orderNumber?";
                ord2Row = connection.Query(sql3, new { orderNumber }).FirstOrDefault();

                string sql4 = "Select * From " + dbUser + "ord_aux where ORD_NUMBER = ?orderNumber?";
                ordAuxRow = connection.Query(sql4, new { orderNumber }).FirstOrDefault();

                // Customer rows are fetched only when the shipment has a customer code. The
                // custship and cust_aux lookups also match on the shipment's ALT_SHIP_TO.
                if (shpConOrder.CUST_CODE != null)
                {
                    string sql5 = $"Select * From {dbUser}customer where CUST_CODE = ?CUST_CODE?";
                    customerRow = connection.Query(sql5, new { CUST_CODE = shpConOrder.CUST_CODE }).FirstOrDefault();

                    string sql6 = $"Select * From {dbUser}custship where CUST_CODE = ?CUST_CODE? and ALT_SHIP_TO = ?ALT_SHIP_TO?";
                    custShipRow = connection.Query(sql6, new { CUST_CODE = shpConOrder.CUST_CODE, ALT_SHIP_TO = shpConOrder.ALT_SHIP_TO }).FirstOrDefault();

                    string sql7 = $"Select * From {dbUser}cust_aux where CUST_CODE = ?CUST_CODE? and ALT_SHIP_TO = ?ALT_SHIP_TO?";
                    custAuxRow = connection.Query(sql7, new { CUST_CODE = shpConOrder.CUST_CODE, ALT_SHIP_TO = shpConOrder.ALT_SHIP_TO }).FirstOrDefault();
                }
            }
            // The connection has been disposed by this point, so the mapping below uses only the
            // rows already fetched. Empty strings fill the fields that this path does not read
            // from the ERP.
            order.OrderStatus = "";
            order.ShipViaCode = "";
            order.ShipViaDesc = "";
            order.InvoiceNumber = orderId;
            // A blank or whitespace-only PO becomes "".
            order.PoNumber1 = ((!string.IsNullOrWhiteSpace(shpConOrder.CUST_PO)) ? shpConOrder.CUST_PO : "");
            order.JobNumber = Convert.ToString(ord2Row?.JOB_NUMBER);
            order.OrderType = shpConOrder.TYPE_DISP;
            order.ReqShipDate = shpConOrder.SHIP_DATE;
            order.InvoiceTerms = Convert.ToString(orderRow?.TERMS);
            order.Salesperson = Convert.ToString(shpConOrder.SLM_NUMBER);
            order.Warehouse = "";
            order.Branch = Convert.ToString(shpConOrder.SHIP_BRANCH);
            order.Area = "";
            order.IsOrderSerialNumberReq = false;
            order.Operator = "";
            order.CustomerNumber = ((!string.IsNullOrWhiteSpace(shpConOrder.CUST_CODE)) ? shpConOrder.CUST_CODE : "");
            order.SpecialInstructions = "";
            // The shipping postal code comes from the order row, while the sold-to address below
            // comes from the customer row.
            order.ShipPostalCode = orderRow?.SHIP_TO_ZIP;
            if (customerRow != null)
            {
                // Both the ship and sold names use the customer's SHIP_TO_NAME. Currency and
                // country come from custship and stay null or "" when that row is missing.
                order.ShipCustomerName = customerRow.SHIP_TO_NAME;
                order.CurrencyCode = custShipRow?.CURRENCY_ID;
                order.SoldCustomerName = customerRow.SHIP_TO_NAME;
                order.SoldAddress1 = customerRow.SHIP_TO_ADDR1;
                order.SoldAddress2 = customerRow.SHIP_TO_ADDR2;
                order.SoldCity = customerRow.SHIP_TO_CITY;
                order.SoldStateProv = customerRow.SHIP_TO_STATE;
                order.SoldCountryName = ((!string.IsNullOrWhiteSpace(custShipRow?.SHIP_COUNTRY)) ? custShipRow.SHIP_COUNTRY : "");
                order.SoldPostalCode = customerRow.SHIP_TO_ZIP;
                Customer customer = new Customer();
                customer.Name = customerRow.SHIP_TO_NAME;
                customer.MasterAccount = "";
                // CustomerType is set only when a cust_aux row exists for the code and ship-to
                // pair.
                if (custAuxRow != null)
                {
                    customer.CustomerType = Convert.ToString(custAuxRow.CUST_TYPE);
                }
                // A null or false CREDIT_LOCK clears the hold flag, and true sets it.
                if (customerRow.CREDIT_LOCK == null || customerRow.CREDIT_LOCK == false)
                {
                    order.IsCustomerOnHold = false;
                }
                else if (customerRow.CREDIT_LOCK)
                {
                    order.IsCustomerOnHold = true;
                }
                order.Customer = customer;
            }
            // Details are loaded after the header fields are filled, because the partly built
            // order is passed in. This call must come before every total below.
            order.OrderDetails = detailRepositoryDapper.LoadOrderDetailsBySalesOrder(orderNumber, orderLine, order);
            // Goods charge leaves out freight and miscellaneous lines, while the invoice total
            // counts every line. For example, goods lines of 100 plus a freight line of 20 give a
            // goods charge of 100 and an invoice charge of 120.
            order.OrdTotalGoodsCharge = order.OrderDetails.Where((OrderDetail p) => !p.IsFreightCharge && !p.IsMiscCharge).Sum((OrderDetail p) => p.TotalLineCharge);
            order.OrderedValue = order.OrderDetails.Sum((OrderDetail p) => p.OrderedValue);
            CalculateTotalInvoiceCharge(order);
            order.OrdTotalGoodsCost = order.OrderDetails.Select((OrderDetail p) => p.TotalLineCost).Sum();
            order.OrderWeight = CalcOrderWeight(order);
            // shp_con is always added because it is known to be non-null by now. The other rows
            // are added only when found, in this fixed order, each tagged with its table name.
            order.ERPEntities = new List<EvlaViaEntity>();
            EvlaViaEntity evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
            {
                EntityName = "shp_con",
                EntityObject = DynamicEntityHelper.CreateEntityDapper(shpConOrder)
            };
            order.ERPEntities.Add(evlaViaEntity);
            if (orderRow != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "order",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(orderRow)
                };
                order.ERPEntities.Add(evlaViaEntity);
            }
            if (ord2Row != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "ord_2",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(ord2Row)
                };
                order.ERPEntities.Add(evlaViaEntity);
            }
            if (ordAuxRow != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "ord_aux",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(ordAuxRow)
                };
                order.ERPEntities.Add(evlaViaEntity);
            }
            if (customerRow != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "customer",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(customerRow)
                };
                order.ERPEntities.Add(evlaViaEntity);
            }
            if (custShipRow != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "custship",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(custShipRow)
                };
                order.ERPEntities.Add(evlaViaEntity);
            }
            if (custAuxRow != null)
            {
                evlaViaEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = "cust_aux",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(custAuxRow)
                };
                order.ERPEntities.Add(evlaViaEntity);
            }
            return order;
        }
        /// <summary>
        /// Sums TotalLineCharge over all details, including freight and miscellaneous lines, and
        /// writes the result to the order.
        /// </summary>
        private void CalculateTotalInvoiceCharge(Order order)
        {
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum((OrderDetail p) => p.TotalLineCharge);
        }
        /// <summary>
        /// Adds up ShipQty × ItemWeight for each line, converting both to decimal. For example, 3
        /// units at 2.5 plus 1 unit at 4 gives 11.5, and an empty detail list gives 0.
        /// </summary>
        private decimal CalcOrderWeight(Order order)
        {
            decimal totalWeight = default(decimal);
            foreach (OrderDetail orderDetail in order.OrderDetails)
            {
                totalWeight += Convert.ToDecimal(orderDetail.ShipQty) * Convert.ToDecimal(orderDetail.ItemWeight);
            }
            return totalWeight;
        }
    }
}
