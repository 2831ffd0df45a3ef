using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using EvlaVia.Syteline.Library.Helpers;
using Dapper;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace EvlaVia.Syteline.Library.Repository.TRO
{
    public class TransferOrderRepositoryDapper : OrderRepositoryDapper
    {
        private TransferDetailRepositoryDapper transferDetailRepositoryDapper = new TransferDetailRepositoryDapper();

        internal override Order LoadBySalesOrder(string orderId)
        {
            dynamic transferOrder = null;
            dynamic fromWarehouse = null;
            dynamic shipVia = null;
         
            var shipOrder = new Order() { OrderId = orderId, SalesOrder = orderId };

            #region Transfer Info

            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    transferOrder = db.Query("Select * From transfer_mst where trn_num = @trn_num", new { trn_num = orderId }).FirstOrDefault();

                    if (transferOrder == null)
                    {
                        LogHelper.LogMessage($"transfer record is not found for Order : { shipOrder.SalesOrder }", "", "LoadBySalesOrder");
                        return null;
                    }

                    if (transferOrder.to_whse != null)
                    {
                        var sqlWarehouse = $"Select * From whse_mst where site_ref = @site_ref and whse = @to_whse";
                        fromWarehouse = db.Query(sqlWarehouse, new { site_ref = transferOrder.site_ref, to_whse = transferOrder.to_whse }).FirstOrDefault();
                    }

                    if (transferOrder.ship_code != null)
                    {
                        var sqlShipVia = $"Select * From shipcode_mst where site_ref = @site_ref and ship_code = @ship_code";
                        shipVia = db.Query(sqlShipVia, new { site_ref = transferOrder.site_ref, ship_code = transferOrder.ship_code }).FirstOrDefault();
                    }
                }
            }
            else
            {
                using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
                {
                    transferOrder = db.Query("Select * From transfer where trn_num = @trn_num",
                                                new { trn_num = orderId }).FirstOrDefault();

                    if (transferOrder == null)
                    {
                        LogHelper.LogMessage($"transfer record is not found for Order : { shipOrder.SalesOrder }", "", "LoadBySalesOrder");
                        return null;
                    }

                    if (transferOrder.to_whse != null)
                    {
                        var sqlWarehouse = $"Select * From whse where whse = @to_whse";
                        fromWarehouse = db.Query(sqlWarehouse, new { to_whse = transferOrder.to_whse }).FirstOrDefault();
                    }

                    if (transferOrder.ship_code != null)
                    {
                        var sqlShipVia = $"Select * From shipcode where ship_code = @ship_code";
                        shipVia = db.Query(sqlShipVia, new { ship_code = transferOrder.ship_code }).FirstOrDefault();
                    }
                }
            }

            #endregion

            shipOrder.OrderStatus = !string.IsNullOrWhiteSpace(transferOrder.stat) ? transferOrder.stat : "";

            #region Ship Via
            shipOrder.ShipViaCode = transferOrder.ship_code;
            shipOrder.ShipViaDesc = shipVia != null && shipVia.description != null ? shipVia.description : "";
            #endregion

            shipOrder.InvoiceNumber = transferOrder.trn_num;
            shipOrder.PoNumber1 = "";
            shipOrder.JobNumber = "";
            shipOrder.OrderType = "";
            shipOrder.ReqShipDate = DateTime.Now;
            shipOrder.InvoiceTerms = "";
            shipOrder.Warehouse = transferOrder.from_whse;
            shipOrder.Branch = "";
            shipOrder.Area = "";
            shipOrder.IsOrderSerialNumberReq = false;
            shipOrder.Salesperson ="";
            shipOrder.Operator = "";
            shipOrder.CustomerNumber = "";
            shipOrder.SpecialInstructions = "";
 
            #region Shipping Address
            if (fromWarehouse != null)
            {
                var shipAddress1 = "";
                var shipAddress2 = "";

                var address1 = (fromWarehouse as IDictionary<string, object>).Where(p => p.Key == "addr##1").FirstOrDefault().Value;
                var address2 = (fromWarehouse as IDictionary<string, object>).Where(p => p.Key == "addr##2").FirstOrDefault().Value;

                if (address1 != null) { shipAddress1 = address1.ToString(); }
                if (address2 != null) { shipAddress2 = address2.ToString(); }

                shipOrder.ShipCustomerName = fromWarehouse.name;
                shipOrder.ShipAddress1 = shipAddress1;
                shipOrder.ShipAddress2 = shipAddress2;
                shipOrder.ShipCity = fromWarehouse.city;
                shipOrder.ShipStateProv = fromWarehouse.state;
                shipOrder.ShipCountryName = fromWarehouse.country;
                shipOrder.ShipPostalCode = fromWarehouse.zip;

                #endregion

                shipOrder.CurrencyCode = "";

                #region Sold Address

                shipOrder.SoldCustomerName = fromWarehouse.name;
                shipOrder.SoldAddress1 = shipAddress1;
                shipOrder.SoldAddress2 = shipAddress2;
                shipOrder.SoldCity = fromWarehouse.city;
                shipOrder.SoldStateProv = fromWarehouse.state;
                shipOrder.SoldCountryName = fromWarehouse.country;
                shipOrder.SoldPostalCode = fromWarehouse.zip;
                #endregion

                #region Customer Info

                var customer = new Customer();

                customer.Name = fromWarehouse.name;
                customer.MasterAccount = "";
                customer.CustomerType = "";

                var creditHold = fromWarehouse.credit_hold;
                if (creditHold == null || creditHold == 0)
                {
                    shipOrder.IsCustomerOnHold = false;
                }
                else if (creditHold == 1)
                {
                    shipOrder.IsCustomerOnHold = true;
                }
                shipOrder.Customer = customer;
                #endregion
            }
           
            #region OrderDetails
            shipOrder.OrderDetails = transferDetailRepositoryDapper.LoadOrderDetailsBySalesOrder(orderId, shipOrder);
            
            shipOrder.OrdTotalGoodsCharge = shipOrder.OrderDetails.Where(p => !p.IsFreightCharge && !p.IsMiscCharge).Sum(p => p.TotalLineCharge);
            shipOrder.OrderedValue = shipOrder.OrderDetails.Sum(p => p.OrderedValue);
            CalculateTotalInvoiceCharge(shipOrder);
            shipOrder.OrdTotalGoodsCost = shipOrder.OrderDetails.Select(p => p.TotalLineCost).Sum();
            #endregion

            #region Computed Info
            shipOrder.OrderWeight = CalcOrderWeight(shipOrder);
            #endregion

            shipOrder.ERPEntities = new List<EvlaViaEntity>();

            #region Transfer Entity
            var eTransferOrder = new EvlaViaEntity(EvlaViaEntityType.ERP);
            eTransferOrder.EntityObject = DynamicEntityHelper.CreateEntityDapper(transferOrder);
            eTransferOrder.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "transfer_mst" : "transfer";
            shipOrder.ERPEntities.Add(eTransferOrder);
            #endregion

            #region From
            if (fromWarehouse != null)
            {
                var eFromWarehouse = new EvlaViaEntity(EvlaViaEntityType.ERP);
                eFromWarehouse.EntityObject = DynamicEntityHelper.CreateEntityDapper(fromWarehouse);
                eFromWarehouse.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "whse_mst" : "whse";
                shipOrder.ERPEntities.Add(eFromWarehouse);
            }
            #endregion

            #region shipVia
            if (shipVia != null)
            {
                var eShipVia = new EvlaViaEntity(EvlaViaEntityType.ERP);
                eShipVia.EntityObject = DynamicEntityHelper.CreateEntityDapper(shipVia);
                eShipVia.EntityName = Config.ERP.Syteline.Version == SytelineVersions.Nine ? "shipcode_mst" : "shipcode";
                shipOrder.ERPEntities.Add(eShipVia);
            }
            #endregion

            return shipOrder;
        }



        private void CalculateTotalInvoiceCharge(Order order)
        {

            order.OrdTotalInvoiceCharge = order.OrderDetails.Sum(p => p.TotalLineCharge);
          
        }

        private decimal CalcOrderWeight(Order order)
        {
            var result = 0M;
            foreach(var item in order.OrderDetails)
            {
                result =  result + (Convert.ToDecimal(item.ShipQty) * Convert.ToDecimal(item.ItemWeight));
            }
            return result;
        }

        internal override void UpdateFreight(string orderId, decimal freightCost, decimal freightCharge, ShipResult shipResult = null)
        {
        }

        internal object GetTransferByOrderId(string orderId)
        {
            dynamic transfer = null;
            string sql = "";
            if (Config.ERP.Syteline.Version == SytelineVersions.Nine)
            {
                sql = "Select * From transfer_mst where trn_num = @trn_num";
            }
            else
            {
                sql = "Select * From transfer where trn_num = @trn_num";
            }

            using (IDbConnection db = new SqlConnection(Config.ERP.Syteline.GetADONetConnectionString()))
            {
                transfer = db.Query(sql, new { trn_num = orderId }).FirstOrDefault();
            }

            return transfer;
        }
    }
}
