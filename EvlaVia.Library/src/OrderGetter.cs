/*
 * Loads one order from whichever ERP the license names, then lets a configured formula replace its
 * ship-via code. GetOrder compares Config.License.ERPName against each supported ERP, creates that
 * ERP's order manager and asks it for the order, passing the optional parent order through; the
 * loaded order then goes through OverrideShipViaCode. GetOrderIdsForBulkShipment uses the same
 * name matching to turn a JSON payload into order ids, but only for SYSPRO and the Syteline
 * variants. An unsupported ERP name throws in both methods.
 */
using System;
using System.Collections.Generic;

using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Library.Generic;

namespace EvlaVia.Library
{
    /// <summary>
    /// Subclasses call GetOrder and GetOrderIdsForBulkShipment; the class keeps no state, so each
    /// call builds fresh ERP managers.
    /// </summary>
    public abstract class OrderGetter
    {
        #region Methods Protected

        /// <summary>
        /// parentOrder is handed unchanged to the ERP manager; isBulkShipment reaches only the
        /// SYSPRO loader and the ship-via override.
        /// </summary>
        protected Configuration.Entities.Order GetOrder(string orderId, bool isBulkShipment, Configuration.Entities.Order parentOrder = null)
        {
            Configuration.Entities.Order order = new Configuration.Entities.Order();
            string erpName = Config.License.ERPName;
            LogHelper.TimeLogMessage("Reading data start from ERP at " + DateTime.Now.ToString());
            // Some branches match the enum member name and others its description, so the licensed
            // name must be stored in the form its branch compares.
            if (erpName == ERPName.SYSPRO.ToString())
            {
                Syspro.Library.SysproOrderManager manager = new Syspro.Library.SysproOrderManager();                
                
                // Only the SYSPRO load is timed; the elapsed milliseconds go to the load-order
                // time log together with the order id.
                System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();
                order = manager.LoadByOrderIdDapper(orderId, isBulkShipment, parentOrder);
                stopWatch.Stop();
                long elapsedMilliseconds = stopWatch.ElapsedMilliseconds;
                LogHelper.LogLoadOrderTime(orderId + " Loading Full Order using Dapper took " + elapsedMilliseconds.ToString() + Environment.NewLine);
            }

            else if (erpName == EnumHelper.GetEnumDescription(ERPName.Prinetra))
            {
                Prinetra.Library.PrinetraOrderManager manager = new Prinetra.Library.PrinetraOrderManager();
                order = manager.LoadByNumber(orderId, parentOrder);
            }
            else if (erpName == EnumHelper.GetEnumDescription(ERPName.P21Cloud))
            {
                // P21Cloud reuses the Prinetra loader unless it is configured for APIs only, in
                // which case the id is read as a pick ticket number.
                if (!Config.ERP.P21Cloud.IsAPIsOnly)
                {
                    Prinetra.Library.PrinetraOrderManager manager = new Prinetra.Library.PrinetraOrderManager();
                    order = manager.LoadByNumber(orderId, parentOrder);
                }
                else
                {
                    P21Cloud.Library.API.P21CloudOrderManager manager = new P21Cloud.Library.API.P21CloudOrderManager();
                    order = manager.LoadByPickTicket(orderId, parentOrder);
                }
            }                
            else if (erpName == ERPName.Syteline.ToString())
            {
                Syteline.Library.SytelineOrderManager manager = new Syteline.Library.SytelineOrderManager();
                order = manager.LoadByOrderId(orderId, parentOrder);
            }
            else if (erpName == EnumHelper.GetEnumDescription(ERPName.SytelineCloud))
            {
                // Cloud Syteline loads through the same manager and call as on-premises Syteline.
                Syteline.Library.SytelineOrderManager manager = new Syteline.Library.SytelineOrderManager();
                order = manager.LoadByOrderId(orderId, parentOrder);
            }
            else if (erpName == ERPName.Acclaim.ToString())
            {
                Acclaim.Library.AcclaimOrderManager manager = new Acclaim.Library.AcclaimOrderManager();
                order = manager.LoadByOrderId(orderId, parentOrder);
            }
            else if (Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.BrironixE9) && Config.License.IntegrationMode == BrironixIntegrationMode.SQL.ToString())
            {
                // BrironixE9 is served here only in SQL integration mode; any other mode falls
                // through to the Generic check and then to the exception.
                Brironix.Library.BrironixOrderManager manager = new Brironix.Library.BrironixOrderManager();
                order = manager.LoadByOrderId(orderId, parentOrder);
            }
            else if (erpName == EnumHelper.GetEnumDescription(ERPName.Generic))
            {
                GenericOrderManager manager = new GenericOrderManager();
                order = manager.LoadByOrderId(orderId, parentOrder);
            }
            else
            {
                // Any ERP name not matched above stops the load with an exception rather than
                // returning the blank Order created at the start.
                throw new Exception(string.Format("Invalid ERP : {0} is not implemented yet.", erpName));
            }

            LogHelper.TimeLogMessage("Reading data stop from ERP at " + DateTime.Now.ToString());
            // The override runs after every successful ERP load, so a configured formula takes
            // precedence over the ERP's ship-via code.
            OverrideShipViaCode(order, isBulkShipment);
            return order;
        }

        private void OverrideShipViaCode(Configuration.Entities.Order order, bool isBulkShipment)
        {

            // A blank override expression leaves the ERP's code in place.
            string expression = Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride;
            if (string.IsNullOrWhiteSpace(expression))
                return;

            // The formula is evaluated against a ship request holding just this order and the bulk
            // flag, with no ship result.
            var shipRequest = new ShipRequest();
            shipRequest.Orders.Add(order);
            shipRequest.IsBulkShipment = isBulkShipment;
            string description = FormulaHelper.GetStringResult(expression, shipRequest, null);

            // A null or empty formula result also keeps the ERP's code.
            if (string.IsNullOrEmpty(description))
                return;

            order.ShipViaCode = description;
        }
        protected List<string> GetOrderIdsForBulkShipment(string json)
        {
            // The ERP manager parses the JSON; only SYSPRO and both Syteline variants support bulk
            // shipment ids, and every other ERP throws.
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                Syspro.Library.SysproOrderManager manager = new Syspro.Library.SysproOrderManager();
                return manager.GetOrderIds(json);
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == EnumHelper.GetEnumDescription(ERPName.SytelineCloud))
            {
                Syteline.Library.SytelineOrderManager manager = new Syteline.Library.SytelineOrderManager();
                return manager.GetOrderIds(json);
            }
            else
            {
                throw new Exception(string.Format("Invalid ERP : {0} is not implemented yet.", Config.License.ERPName));
            }
        }
        #endregion
    }
}
