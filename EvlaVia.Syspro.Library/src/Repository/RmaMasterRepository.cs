using Dapper;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Dynamic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace EvlaVia.Syspro.Library.Repository
{
    public partial class RmaMasterRepository
    {
        /// <summary>
        /// Get order by RMA number
        /// </summary>
        /// <param name="rmaNumber">RMA number to load order for</param>
        /// <returns>Found order or null</returns>
        internal Order LoadByRmaNumber(string rmaNumber)
        {
            var watch = Stopwatch.StartNew();


            var retOrder = new Order { OrderId = rmaNumber, SalesOrder = rmaNumber };
            var useMasterAccount = Config.ERP.Syspro.OrderOptions.GeneralSetup.BillThirdPartyAddress.IsUtilizeMasterAccount;

            using (var conn = new System.Data.SqlClient.SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                var sql = "select * from RmaMaster where RmaNumber = @RmaNumber";
                var rmaMaster =
                    conn.Query<dynamic>(sql, new { rmaNumber })
                        .FirstOrDefault();

                if (rmaMaster == null)
                {
                    LogHelper.LogMessage($"RmaMaster record is not found for RmaNumber : {rmaNumber}", "",
                        "LoadByRmaNumber");
                    return null;
                }

                //customer info
                sql = "select * from ArCustomer where Customer = @customer";
                var arCustomer = conn.Query<dynamic>(sql, new { customer = rmaMaster.Customer }).FirstOrDefault();
                if (arCustomer != null && useMasterAccount && !string.IsNullOrWhiteSpace(arCustomer.MasterAccount))
                {
                    var arMasterCustomer =
                        conn.Query<dynamic>(sql, new { customer = arCustomer.MasterAccount }).FirstOrDefault();
                    if (arMasterCustomer != null)
                    {
                        arCustomer.Name = arMasterCustomer.Name;
                        arCustomer.Customer = arMasterCustomer.Customer;
                        arCustomer.SoldToAddr1 = arMasterCustomer.SoldToAddr1;
                        arCustomer.SoldToAddr2 = arMasterCustomer.SoldToAddr2;
                        arCustomer.SoldToAddr3 = arMasterCustomer.SoldToAddr3;
                        if (Config.ERP.Syspro.Version == Common.Enums.SysproVersions.Seven ||
                            Config.ERP.Syspro.Version == Common.Enums.SysproVersions.Eight)
                            arCustomer.SoldToAddr3Loc = arMasterCustomer.SoldToAddr3Loc;
                        arCustomer.SoldToAddr4 = arMasterCustomer.SoldToAddr4;
                        arCustomer.SoldToAddr5 = arMasterCustomer.SoldToAddr5;
                        arCustomer.SoldPostalCode = arMasterCustomer.SoldPostalCode;
                    }
                }

                retOrder.OrderDetails = LoadDetailsByRmaNumber(conn, rmaNumber, retOrder);

                //get mulitship method
                var sysMultiCode = Convert.ToString(rmaMaster.MultiShipCode);

                //order detail
                retOrder.OrderDate = rmaMaster.EntryDate;
                retOrder.OrderStatus = Convert.ToString(rmaMaster.Status);
                retOrder.Salesperson = rmaMaster.Contact;
                retOrder.Branch = rmaMaster.Branch;
                retOrder.Area = rmaMaster.Area;
                retOrder.Operator = rmaMaster.Operator;
                retOrder.CustomerNumber = string.IsNullOrWhiteSpace(rmaMaster.Customer) ? "" : rmaMaster.Customer;
                retOrder.ShipCustomerName = rmaMaster.CustomerName;
                retOrder.ShipPostalCode = rmaMaster.ShipPostalCode;
                retOrder.CurrencyCode = rmaMaster.Currency;
                retOrder.SpecialInstructions = rmaMaster.SpecialInstrs;
                retOrder.SYS_MultiShipCode = sysMultiCode;
                retOrder.IsTaxExempt = false;

                if (arCustomer != null)
                {
                    retOrder.SoldCustomerName = arCustomer.Name;
                    retOrder.SoldAddress1 = arCustomer.SoldToAddr1;
                    retOrder.SoldAddress2 = arCustomer.SoldToAddr2;
                    retOrder.SoldCity = arCustomer.SoldToAddr3;
                    retOrder.SoldStateProv = arCustomer.SoldToAddr4;
                    retOrder.SoldCountryName = arCustomer.SoldToAddr5;
                    retOrder.SoldPostalCode = arCustomer.SoldPostalCode;

                    var sysCustomer = new Customer();
                    sysCustomer.Name = arCustomer.Name;
                    sysCustomer.MasterAccount = arCustomer.MasterAccount;
                    sysCustomer.CustomerType = arCustomer.CustomerType;

                    if (String.IsNullOrWhiteSpace(arCustomer.CustomerOnHold) || arCustomer.CustomerOnHold == "N")
                    {
                        retOrder.IsCustomerOnHold = false;
                    }
                    else if (arCustomer.CustomerOnHold == "Y")
                    {
                        retOrder.IsCustomerOnHold = true;
                    }

                    retOrder.Customer = sysCustomer;
                }

                retOrder.OrdTotalGoodsCharge =
                    retOrder.OrderDetails.Where(p => !p.IsFreightCharge && !p.IsMiscCharge)
                        .Sum(p => p.TotalLineCharge);
                retOrder.OrderedValue = retOrder.OrderDetails.Sum(p => p.OrderedValue);
                retOrder.OrdTotalInvoiceCharge = retOrder.OrderDetails.Sum(p => p.TotalLineCharge);
                retOrder.OrdTotalGoodsCost = retOrder.OrderDetails.Select(p => p.TotalLineCost).Sum();
                retOrder.OrderWeight = CalcOrderWeight(retOrder);

                retOrder.ERPEntities = new List<EvlaViaEntity>();
                var entity = new EvlaViaEntity { EntityName = "RmaMaster" };
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(rmaMaster);
                retOrder.ERPEntities.Add(entity);

                entity = new EvlaViaEntity { EntityName = "ArCustomer" };
                entity.EntityObject = DynamicEntityHelper.CreateEntityDapper(arCustomer);
                retOrder.ERPEntities.Add(entity);
            }
            watch.Stop();
            var elapsedMs = watch.ElapsedMilliseconds;
            LogHelper.LogLoadOrderTime(rmaNumber + " Loading Order using Dapper took " + elapsedMs);
            return retOrder;
        }
    }
}
