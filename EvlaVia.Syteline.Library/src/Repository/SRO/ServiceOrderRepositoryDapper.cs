/*
 * Loads a SyteLine service order (SRO) into the shared Order model and writes its freight charge
 * back to the database. LoadBySalesOrder reads the SRO header row, then the customer, customer
 * address, ship code and ship-to rows it points to, and maps them onto an Order. It then takes
 * line details from ServiceDetailRepositoryDapper and derives totals and weight from them. Table
 * names depend on the configured SyteLine version: version 9 uses the "_mst" tables filtered by
 * site_ref, and other versions use unsuffixed tables without that filter. Each method opens and
 * disposes its own connection.
 */
using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EvlaVia.Syteline.Library.Models;
using EvlaVia.Syteline.Library.Helpers;

namespace EvlaVia.Syteline.Library.Repository.SRO
{
    public class ServiceOrderRepositoryDapper : OrderRepositoryDapper
    {
        /// <summary>
        /// Shared by every call on this repository instance; LoadBySalesOrder uses it to fetch the
        /// order lines after the header has been mapped.
        /// </summary>
        ServiceDetailRepositoryDapper serviceDetailRepositoryDapper = new ServiceDetailRepositoryDapper();

        /// <summary>
        /// Returns null when no SRO row matches orderId; otherwise returns an Order with header
        /// fields, lines, totals and the raw ERP rows attached. Related rows that are missing are
        /// skipped, and their Order fields are left blank or unset.
        /// </summary>
        internal override Order LoadBySalesOrder(string orderId)
        {
            dynamic? sro = null;
            dynamic? shipto = null;
            dynamic? shipCode = null;
            dynamic? customer = null;
            dynamic? soldcust = null;

            var order = new Order();

            // Order id and
            order.OrderId = orderId;
            order.SalesOrder = orderId;

            var utilizeMasterAccount = Config.ERP.Syspro.OrderOptions.GeneralSetup.BillThirdPartyAddress.IsUtilizeMasterAccount;

            // Load from syteline
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                // Version 9 path: each related lookup is keyed by the SRO's own site_ref, so rows
                // from other sites with the same customer or code are not picked up.
                using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    // fs_sro
                    sro = db.Query("Select * From fs_sro_mst where sro_num = @sro_num", new { sro_num = orderId }).FirstOrDefault();

                    // Make sure we have fs_sro
                    if (sro == null)
                    {
                        // Write to the log
                        LogHelper.LogMessage("fs_sro record is not found for Order : " + order.SalesOrder, "", "LoadBySalesOrder");
                        // Returning here skips all related lookups and the line load, so callers
                        // must handle a null Order.
                        return null;
                    }

                    // Custmst
                    if (sro.cust_num != null && sro.cust_seq != null)
                    {
                        var cust_mst_query = "Select * From customer_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        // FirstOrDefault keeps only the first matching row and yields null when
                        // there is none, which later steps test before use.
                        customer = db.Query(cust_mst_query, new { site_ref = sro.site_ref, cust_num = sro.cust_num, cust_seq = sro.cust_seq }).FirstOrDefault();

                        // Handle sold address
                        var cust_ddr_query = "Select * From custaddr_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        soldcust = db.Query(cust_ddr_query, new { site_ref = sro.site_ref, cust_num = sro.cust_num, cust_seq = sro.cust_seq }).FirstOrDefault();
                    }

                    // ShipTo if available
                    if (sro.ship_code != null)
                    {
                        var shipCodeQuery = "Select * From shipcode_mst where site_ref = @site_ref and ship_code = @ship_code";
                        shipCode = db.Query(shipCodeQuery, new { site_ref = sro.site_ref, ship_code = sro.ship_code }).FirstOrDefault();
                    }

                    // Drop Num
                    if (sro.drop_num != null)
                    {
                        var shipToQuery = "Select * From shipto_mst where site_ref = @site_ref and drop_ship_no = @drop_num";
                        shipto = db.Query(shipToQuery, new { site_ref = sro.site_ref, drop_num = sro.drop_num }).FirstOrDefault();
                    }

                }
            }
            else
            {
                // Same lookups as the version 9 branch, but against unsuffixed tables and with no
                // site_ref filter.
                using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    // fs_sro
                    sro = db.Query("Select * From fs_sro where sro_num = @sro_num", new { sro_num = orderId }).FirstOrDefault();

                    // Make sure we have fs_sro
                    if (sro == null)
                    {
                        // Write to the log
                        LogHelper.LogMessage("fs_sro record is not found for Order : " + order.SalesOrder, "", "LoadBySalesOrder");
                        return null;
                    }

                    // Custmst
                    if (sro.cust_num != null && sro.cust_seq != null)
                    {
                        customer = db.Query("Select * From customer where cust_num = @cust_num and cust_seq = @cust_seq", new { cust_num = sro.cust_num, cust_seq = sro.cust_seq }).FirstOrDefault();

                        // Handle sold address
                        soldcust = db.Query("Select * From custaddr where cust_num = @cust_num and cust_seq = @cust_seq", new { cust_num = sro.cust_num, cust_seq = sro.cust_seq }).FirstOrDefault();
                    }

                    // ShipTo if available
                    if (sro.ship_code != null)
                    {
                        shipCode = db.Query("Select * From shipcode where ship_code = @ship_code", new { ship_code = sro.ship_code }).FirstOrDefault();
                    }

                    // Drop Num
                    if (sro.drop_num != null)
                    {
                        shipto = db.Query("Select * From shipto where drop_ship_no = @drop_num", new { drop_num = sro.drop_num }).FirstOrDefault();
                    }
                }
            }

            // Null, empty or whitespace-only string columns are stored as "", so callers get an
            // empty string rather than null for these fields.
            order.OrderStatus = string.IsNullOrWhiteSpace(sro.sro_stat) ? "" : sro.sro_stat;
            order.ShipViaCode = sro.ship_code;
            // The description is "" when there is no ship code row or it has no description.
            order.ShipViaDesc = shipCode != null && shipCode.description != null ? shipCode.description : "";

            order.InvoiceNumber = sro.sro_num;
            order.PoNumber1 = string.IsNullOrWhiteSpace(sro.cust_po) ? "" : sro.cust_po;
            order.JobNumber = "";

            order.OrderType = string.IsNullOrWhiteSpace(sro.sro_type) ? "" : sro.sro_type;
            // This is the time of loading, not a value read from the SRO record.
            order.ReqShipDate = DateTime.Now;
            order.InvoiceTerms = string.IsNullOrWhiteSpace(sro.terms_code) ? "" : sro.terms_code;

            order.Salesperson = string.IsNullOrWhiteSpace(sro.slsman) ? "" : sro.slsman;
            order.Warehouse = string.IsNullOrWhiteSpace(sro.whse) ? "" : sro.whse;

            order.Branch = "";
            order.Area = "";

            order.IsOrderSerialNumberReq = false;
            order.Operator = "";
            order.CustomerNumber = string.IsNullOrWhiteSpace(sro.cust_num) ? "" : sro.cust_num;

            order.SpecialInstructions = "";

            if (soldcust != null)
            {
                // Dapper's dynamic rows implement IDictionary<string, object>, so the
                // "addr##1"/"addr##2" columns can be read by key; those names are not valid C#
                // member names for dynamic access.
                var addressList = soldcust as IDictionary<string, object>;
                var address1 = "";
                var address2 = "";
                // If the key is absent, FirstOrDefault returns a default pair whose Value is null,
                // so the address stays "".
                dynamic propertyValue = addressList.Where(p => p.Key == $"addr##1").FirstOrDefault().Value;
                dynamic propertyValue2 = addressList.Where(p => p.Key == $"addr##2").FirstOrDefault().Value;
                if (propertyValue != null)
                {
                    address1 = propertyValue.ToString();
                }
                if (propertyValue2 != null)
                {
                    address2 = propertyValue2.ToString();
                }

                // The ship name and postal code come from the sold-to address row. The currency
                // falls back to "USD" when curr_code is null.
                order.ShipCustomerName = soldcust.name;
                order.ShipPostalCode = soldcust.zip;
                order.CurrencyCode = soldcust.curr_code ?? "USD";

                order.SoldCustomerName = soldcust.name;
                order.SoldAddress1 = address1;
                order.SoldAddress2 = address2;
                order.SoldCity = soldcust.city;
                order.SoldStateProv = soldcust.state;
                order.SoldCountryName = soldcust.country;
                order.SoldPostalCode = soldcust.zip;

                // CustInfo
                EvlaVia.Configuration.Entities.Customer custinfo = new EvlaVia.Configuration.Entities.Customer();
                custinfo.Name = soldcust.name;
                custinfo.MasterAccount = "";
                custinfo.CustomerType = customer.cust_type;
                // A null or 0 credit_hold clears the hold and 1 sets it. Any other value leaves
                // IsCustomerOnHold as it was.
                if (soldcust.credit_hold == null || soldcust.credit_hold == 0)
                {
                    order.IsCustomerOnHold = false;
                }
                else if (soldcust.credit_hold == 1)
                {
                    order.IsCustomerOnHold = true;
                }

                order.Customer = custinfo;
            }

            // Order details
            order.OrderDetails = serviceDetailRepositoryDapper.LoadOrderDetailsBySalesOrder(orderId, order);
            // The goods charge leaves out freight and misc lines, while the invoice charge below
            // includes every line. For example, a 100 goods line plus a 20 freight line gives a
            // goods charge of 100 and an invoice charge of 120.
            order.OrdTotalGoodsCharge = order.OrderDetails.Where(p => p.IsFreightCharge == false && p.IsMiscCharge == false).Sum(p => p.TotalLineCharge);
            order.OrderedValue = order.OrderDetails.Sum(p => p.OrderedValue);

            // This must run after OrderDetails is assigned, because it sums over those lines.
            CalculateTotalInvoiceCharge(order);

            order.OrdTotalGoodsCost = order.OrderDetails.Select(p => p.TotalLineCost).Sum();
            order.OrderWeight = CalcOrderWeight(order);

            // The raw rows are attached in a fixed order: the SRO first, then custaddr, customer,
            // shipcode and shipto, each only if it was found. Entity names follow the same version
            // rule as the queries.
            order.ERPEntities = new List<EvlaViaEntity>();

            var entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
            entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "fs_sro_mst" : "fs_sro";
            // sro is never null here, because the null case returned earlier.
            entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(sro);
            order.ERPEntities.Add(entity);

            if (soldcust != null)
            {
                entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "custaddr_mst" : "custaddr";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(soldcust);
                order.ERPEntities.Add(entity);
            }

            if (customer != null)
            {
                entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "customer_mst" : "customer";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(customer);
                order.ERPEntities.Add(entity);
            }


            if (shipCode != null)
            {
                entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipcode_mst" : "shipcode";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipCode);
                order.ERPEntities.Add(entity);
            }

            if (shipto != null)
            {
                entity = new EvlaViaEntity(EvlaViaEntityType.ERP);
                entity.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipto_mst" : "shipto";
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipto);
                order.ERPEntities.Add(entity);
            }
            return order;
        }

        /// <summary>
        /// Sums TotalLineCharge over all lines, including freight and misc lines, into
        /// OrdTotalInvoiceCharge.
        /// </summary>
        private void CalculateTotalInvoiceCharge(Order order)
        {
            // This is final cal for order details
            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
        }

        /// <summary>
        /// Weight is the sum of ShipQty times ItemWeight over all lines. For example, lines (3 ×
        /// 2.5) and (2 × 1) give 9.5. With no lines the result is 0.
        /// </summary>
        private decimal CalcOrderWeight(Order order)
        {
            decimal total = 0;
            foreach (var item in order.OrderDetails)
            {
                total = total + (Convert.ToDecimal(item.ShipQty) * Convert.ToDecimal(item.ItemWeight));
            }
            return total;
        }


        // This function update the freight value back
        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
            // Only freight_t and the key sro_num are set on the record passed to the update.
            var sroMst = new SytelineFsSro();
            sroMst.freight_t = freightCharge;
            sroMst.sro_num = orderId;

            // The helper supplies the table type and column mapping for the configured SyteLine
            // version, and Update uses them to target the right table.
            var sroMstType = SytelineHelper.GetSytelineTableVersion();
            var sroMstProp = SytelineHelper.GetSytelineColumnVersion();

            using (SqlConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                var dataEntity = new Database(db);

                // For version 9, the site reference is set on the same open connection before the
                // update runs.
                if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
                    SytelineHelper.SetSiteRef(db);

                // The connection is disposed when the using block ends, right after this update.
                dataEntity.Update(sroMst, sroMstType, sroMstProp);
            }

        }

        /// <summary>
        /// Returns the raw SRO row as a dynamic object, or null when none matches, without loading
        /// related rows or lines.
        /// </summary>
        internal object? GetSROByOrderId(string orderId)
        {
            dynamic? sro = null;
            string sroQueryString = "";

            // The same version rule as LoadBySalesOrder picks fs_sro_mst or fs_sro.
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                sroQueryString = "Select * From fs_sro_mst where sro_num = @sro_num";
            }
            else
            {
                sroQueryString = "Select * From fs_sro where sro_num = @sro_num";
            }

            using (IDbConnection db = new System.Data.SqlClient.SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                sro = db.Query(sroQueryString, new { sro_num = orderId }).FirstOrDefault();

            }

            return sro;
        }
    }
}
