using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.Syteline.Library.Repository.PickPackShip.Pick
{
    public partial class PickRepositoryDapper : OrderRepositoryDapper
    {
        internal override Order LoadBySalesOrder(string orderId)
        {
            // Please note that orderId is the picking_list id when we load files automatically!!
            dynamic pickListRec = null;
            dynamic coRec = null;
            dynamic custRec = null;
            dynamic custAddr = null;
            dynamic shipCode = null;
            var salesOrder = string.Empty;

            #region Create Order Entity

            var orderEntity = new Order
            {
                OrderId = orderId
            };

            #endregion

            var pickListId = GetPickListId(orderId);
            salesOrder = GetRefNum(orderId);

            #region Load Pick List

            if (pickListId == 0 || string.IsNullOrEmpty(salesOrder))
            {
                LogHelper.LogMessage("Incorrect Order Id: " + orderId, "", "LoadBySalesOrder");
                return null;
            }

            orderEntity.SalesOrder = salesOrder;

            var notFound = $"Pick List Id: {pickListId} is not found.";
            var wrongStatus = $"Invalid Status for Pick List Id: {pickListId} - ";
            pickListRec = GetPickListById(pickListId);

            #endregion

            #region Load Co [CO_MST]

            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                using (var readAndWriteDbConnection = new SqlConnection(((EvlaVia.Configuration.Helpers.DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
                {
                    if (pickListRec == null)
                    {
                        orderEntity.LoadError = notFound;
                        orderEntity.IsAllowShipment = false;
                        LogHelper.LogMessage(orderEntity.LoadError);
                        return orderEntity;
                    }

                    // Pick List status should be P (Ready to Ship) - Done OTB
                    if (pickListRec.status != "P")
                    {
                        orderEntity.LoadError = wrongStatus + GetPickStatus(pickListRec.status);
                        orderEntity.IsAllowShipment = false;
                        LogHelper.LogMessage(orderEntity.LoadError);
                        return orderEntity;
                    }

                    #region Load Pick List Order Info

                    coRec = readAndWriteDbConnection.Query<dynamic>(@"Select * From co_mst where co_num = @co_num", new { co_num = salesOrder }).FirstOrDefault();

                    if (coRec == null)
                    {
                        LogHelper.LogMessage("co record is not found for Order : " + salesOrder);
                        return null;
                    }

                    #endregion

                    #region Process Customer Record

                    if (coRec.cust_num != null && coRec.cust_seq != null)
                    {
                        var customerSql = "Select * From customer_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        custRec = readAndWriteDbConnection.Query<dynamic>(customerSql, new { site_ref = coRec.site_ref, cust_num = coRec.cust_num, cust_seq = coRec.cust_seq }).FirstOrDefault();
                        var custAddrSql = "Select * From custaddr_mst where site_ref = @site_ref and cust_num = @cust_num and cust_seq = @cust_seq";
                        custAddr = readAndWriteDbConnection.Query<dynamic>(custAddrSql, new { site_ref = coRec.site_ref, cust_num = coRec.cust_num, cust_seq = coRec.cust_seq }).FirstOrDefault();
                    }

                    if (coRec.ship_code != null)
                    {
                        var shipCodeSql = "Select * From shipcode_mst where site_ref = @site_ref and ship_code = @ship_code";
                        shipCode = readAndWriteDbConnection.Query<dynamic>(shipCodeSql, new { site_ref = coRec.site_ref, ship_code = coRec.ship_code }).FirstOrDefault();
                    }

                    #endregion
                }
            }
            else
            {
                using (var readAndWriteDbConnection = new SqlConnection(((EvlaVia.Configuration.Helpers.DbHelper)Config.ERP.Syteline).GetADONetConnectionString()))
                {
                    if (pickListRec == null)
                    {
                        orderEntity.LoadError = notFound;
                        orderEntity.IsAllowShipment = false;
                        LogHelper.LogMessage(orderEntity.LoadError);
                        return orderEntity;
                    }

                    // Pick List status should be P (Ready to Ship) - Done OTB
                    if (pickListRec.status != "P")
                    {
                        orderEntity.LoadError = wrongStatus + GetPickStatus(pickListRec.status);
                        orderEntity.IsAllowShipment = false;
                        LogHelper.LogMessage(orderEntity.LoadError);
                        return orderEntity;
                    }

                    #region Load Pick List Order Info

                    coRec = readAndWriteDbConnection.Query<dynamic>(@"Select * From co where co_num = @co_num", new { co_num = salesOrder }).FirstOrDefault();

                    if (coRec == null)
                    {
                        LogHelper.LogMessage("co record is not found for Order : " + salesOrder);
                        return null;
                    }

                    #endregion

                    #region Process Customer Record

                    if (coRec.cust_num != null && coRec.cust_seq != null)
                    {
                        var customerSql = "Select * From customer where cust_num = @cust_num and cust_seq = @cust_seq";
                        custRec = readAndWriteDbConnection.Query<dynamic>(customerSql, new { cust_num = coRec.cust_num, cust_seq = coRec.cust_seq }).FirstOrDefault();
                        var custAddrSql = "Select * From custaddr where cust_num = @cust_num and cust_seq = @cust_seq";
                        custAddr = readAndWriteDbConnection.Query<dynamic>(custAddrSql, new { cust_num = coRec.cust_num, cust_seq = coRec.cust_seq }).FirstOrDefault();
                    }

                    if (coRec.ship_code != null)
                    {
                        var shipCodeSql = "Select * From shipcode where ship_code = @ship_code";
                        shipCode = readAndWriteDbConnection.Query<dynamic>(shipCodeSql, new { ship_code = coRec.ship_code }).FirstOrDefault();
                    }

                    #endregion
                }
            }

            #endregion

            orderEntity.OrderStatus = !string.IsNullOrWhiteSpace(coRec.stat) ? coRec.stat : "";
            orderEntity.ShipViaCode = coRec.ship_code;
            orderEntity.ShipViaDesc = shipCode != null && shipCode.description != null ? shipCode.description : "";

            orderEntity.InvoiceNumber = coRec.co_num;
            orderEntity.PoNumber1 = !string.IsNullOrWhiteSpace(coRec.cust_po) ? coRec.cust_po : "";
            orderEntity.JobNumber = "";
            orderEntity.OrderType = !string.IsNullOrWhiteSpace(coRec.type) ? coRec.type : "";

            orderEntity.ReqShipDate = DateTime.Now; // req_ship_date is not mandatory and it is not passing from unbound query.
            orderEntity.InvoiceTerms = !string.IsNullOrWhiteSpace(coRec.terms_code) ? coRec.terms_code : "";
            orderEntity.Salesperson = !string.IsNullOrWhiteSpace(coRec.slsman) ? coRec.slsman : "";

            orderEntity.WarehouseCode = pickListRec.whse;
            orderEntity.Warehouse = pickListRec.pack_loc;
            orderEntity.Branch = ""; // No such field
            orderEntity.Area = ""; // No such field
            orderEntity.IsOrderSerialNumberReq = false; // not exists, taken from job number.

            orderEntity.Operator = coRec.taken_by;
            orderEntity.CustomerNumber = !string.IsNullOrWhiteSpace(coRec.cust_num) ? coRec.cust_num : "";
            orderEntity.SpecialInstructions = ""; // Not exists in db
            orderEntity.OrderDate = coRec.order_date;

            #region Get ShipTo Address

            // We need to load this information from Customer Address table!
            if (custAddr != null)
            {
                var soldAddress1 = "";
                var soldAddress2 = "";
                object soldAddress1Value = (custAddr as IDictionary<string, object>).FirstOrDefault(p => p.Key == "addr##1").Value;
                object soldAddress2Value = (custAddr as IDictionary<string, object>).FirstOrDefault(p => p.Key == "addr##2").Value;
                if (soldAddress1Value != null)
                    soldAddress1 = soldAddress1Value.ToString();
                if (soldAddress2Value != null)
                    soldAddress2 = soldAddress2Value.ToString();

                orderEntity.ShipCustomerName = custAddr.name;
                orderEntity.ShipPostalCode = custAddr.zip;
                orderEntity.CurrencyCode = custAddr.curr_code ?? "USD";
                orderEntity.SoldCustomerName = custAddr.name;
                orderEntity.SoldAddress1 = soldAddress1;
                orderEntity.SoldAddress2 = soldAddress2;
                orderEntity.SoldCity = custAddr.city;
                orderEntity.SoldStateProv = custAddr.state;
                orderEntity.SoldCountryName = custAddr.country;
                orderEntity.SoldPostalCode = custAddr.zip;
                var customer = new Customer
                {
                    Name = custAddr.name,
                    MasterAccount = "", // Not exists.
                    CustomerType = custRec.cust_type
                };

                if (custAddr.credit_hold == null || custAddr.credit_hold == 0)
                    orderEntity.IsCustomerOnHold = false;
                else if (custAddr.credit_hold == 1)
                    orderEntity.IsCustomerOnHold = true;

                orderEntity.Customer = customer;
            }

            #endregion

            orderEntity.OrderDetails = pickDetailRepositoryDapper.LoadOrderDetailsBySalesOrder(salesOrder, orderEntity);
            orderEntity.OrdTotalGoodsCharge = orderEntity.OrderDetails.Where(p => !p.IsFreightCharge && !p.IsMiscCharge).Sum(p => p.TotalLineCharge);
            orderEntity.OrderedValue = orderEntity.OrderDetails.Sum(p => p.OrderedValue);
            CalculateTotalInvoiceCharge(orderEntity);
            orderEntity.OrdTotalGoodsCost = orderEntity.OrderDetails.Select(p => p.TotalLineCost).Sum();
            orderEntity.OrderWeight = CalcOrderWeight(orderEntity);

            #region Entities

            orderEntity.ERPEntities = new List<EvlaViaEntity>();

            var pickListDbEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
            {
                EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "pick_list_mst" : "pick_list",
                EntityObject = DynamicEntityHelper.CreateEntityDapper(pickListRec)
            };
            orderEntity.ERPEntities.Add(pickListDbEntity);

            var coDbEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
            {
                EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "co_mst" : "co",
                EntityObject = DynamicEntityHelper.CreateEntityDapper(coRec)
            };
            orderEntity.ERPEntities.Add(coDbEntity);

            if (custAddr != null)
            {
                var custAddrDbEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "custaddr_mst" : "custaddr",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(custAddr)
                };
                orderEntity.ERPEntities.Add(custAddrDbEntity);
            }

            if (custRec != null)
            {
                var custDbEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "customer_mst" : "customer",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(custRec)
                };
                orderEntity.ERPEntities.Add(custDbEntity);
            }

            if (shipCode != null)
            {
                var shipCodeDbEntity = new EvlaViaEntity(EvlaViaEntityType.ERP)
                {
                    EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipcode_mst" : "shipcode",
                    EntityObject = DynamicEntityHelper.CreateEntityDapper(shipCode)
                };
                orderEntity.ERPEntities.Add(shipCodeDbEntity);
            }
            #endregion

            var shipRequest = new ShipRequest();
            shipRequest.Orders.Add(orderEntity);
            var isAllowShipment = FormulaHelper.GetBooleanResult(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.PickedStateIf, shipRequest);

            if (!isAllowShipment)
            {
                orderEntity.IsAllowShipment = false;
                orderEntity.LoadError = $"First order of the Pick is False.";
                return orderEntity;
            }

            return orderEntity;
        }
    }
}
