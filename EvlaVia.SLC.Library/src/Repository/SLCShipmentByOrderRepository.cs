/*
 * Builds shipment-by-order header records from a shipped order, and later pushes end-of-day
 * freight adjustments for those headers to Syspro. CreateSLCShipmentByOrderList maps an order to
 * an unsaved header, fills its address and ten custom fields, and attaches detail rows built by
 * SLCShipmentDetailRepository. InsertAll then adds such headers through Entity Framework, so their
 * attached details go in with them. The public UpdateProcess starts from a shipment information
 * record and a load result and derives the LTL messages and price multipliers. It then reloads the
 * stored headers for that shipment and hands each header's sales order to SysproEODManager.
 */
using EvlaVia.Configuration;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Entities.Models;
using static EvlaVia.Configuration.Enums;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Helpers;
using EvlaVia.Syspro.Library.EOD;
using EvlaVia.SLC.Library.Abstraction;
using EvlaVia.SLC.Library.Helpers;

namespace EvlaVia.SLC.Library.Repository
{
    /// <summary>
    /// Keeps one SysproEODManager and one detail repository per instance, while each database call
    /// opens and disposes its own EvlaViaDBContext, so no context outlives a call.
    /// </summary>
    internal class SLCShipmentByOrderRepository : BaseSLCShipmentByOrderRepository
    {
        private SysproEODManager sysproEODManager = new SysproEODManager();

        private SLCShipmentDetailRepository eodShipmentDetailRepository =
            new SLCShipmentDetailRepository();

        internal override List<SLCShipmentByOrder> LoadShipmentOrdersByShipmentInformationId(
            long shipmentInformationId, string orderId)
        {
            using (var dbContext =
                new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                // Include eager-loads the detail rows, and ToList runs the query before the using
                // block disposes the context; both the shipment information id and the order id
                // must match.
                return dbContext.SLCShipmentByOrders.Include(p => p.SLCShipmentDetails)
                    .Where(p =>
                        p.SLCShipmentInformation_Id == shipmentInformationId && p.OrderId == orderId)
                    .ToList();
            }
        }

        /// <summary>
        /// Returns an unsaved header for one order, with its detail rows attached; nothing is
        /// written to the database here, so the caller must pass the result to InsertAll.
        /// </summary>
        internal SLCShipmentByOrder CreateSLCShipmentByOrderList(Order order,
            ShipRequest shipRequest, ShipResult shipResult, List<EODCustomField> lstEODCustomField)
        {
            var slcShipmentByOrderList = EvlaViaAutoMapper.Configuration.CreateMapper()
                .Map<SLCShipmentByOrder>(order);

            slcShipmentByOrderList.ParentOrderId = shipRequest.ParentOrder.OrderId;
            // The ship date is the local clock time at which the record is built, not a date taken
            // from the request or the result.
            slcShipmentByOrderList.ShipDate = DateTime.Now;
            slcShipmentByOrderList.Warehouse = wareHouse;
            var shipto = shipResult.ShipTo;

            // The result's address is used unless its postal code is null; in that case the whole
            // address comes from the request, so every field below comes from a single source.
            if (shipResult.ShipTo.PostalCode == null) shipto = shipRequest.ShipTo;

            slcShipmentByOrderList.CustomerName = shipto.Company;
            slcShipmentByOrderList.ShipAddress1 = shipto.Address1;
            slcShipmentByOrderList.ShipAddress2 = shipto.Address2;
            slcShipmentByOrderList.ShipAddress3 = shipto.Address3;
            slcShipmentByOrderList.ShipAddress4 = shipto.City;
            slcShipmentByOrderList.ShipAddress5 = shipto.StateProvinceCounty;

            // Dashes are removed before the value reaches Utils.Left with a limit of 9, so
            // "12345-6789" becomes the nine-character "123456789"; a null postal code stays null.
            string postalCode = shipto.PostalCode != null
                ? shipto.PostalCode.Replace("-", "")
                : shipto.PostalCode;

            slcShipmentByOrderList.ShipPostalCode = Utils.Left(postalCode, 9);

            slcShipmentByOrderList.ShipCountry = shipto.CountryCodeIso;

            // The order is stored on shipRequest before the custom-field lookups, which receive
            // shipRequest, so any order data they read from it is this order's. The assignment
            // stays in place after the method returns.
            shipRequest.CurrentOrder = order;

            slcShipmentByOrderList.Custom1 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom1", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom2 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom2", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom3 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom3", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom4 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom4", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom5 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom5", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom6 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom6", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom7 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom7", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom8 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom8", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom9 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom9", shipRequest,
                    shipResult, lstEODCustomField);
            slcShipmentByOrderList.Custom10 =
                CustomFieldHelper.GetCustomFieldValue("SLCShipmentByOrder", "Custom10", shipRequest,
                    shipResult, lstEODCustomField);

            // The detail rows are built from the same request, result and custom-field list; that
            // call also adds each commodity line to shipRequest.
            var details = eodShipmentDetailRepository.InsertFromOrderShipped(order, shipRequest,
                shipResult, lstEODCustomField);

            // The details are placed in the header's navigation collection, so adding the header
            // through InsertAll also inserts them.
            slcShipmentByOrderList.SLCShipmentDetails = new List<SLCShipmentDetail>(details);
            return slcShipmentByOrderList;
        }

        /// <summary>
        /// Loads every header stored for the given shipment information id, and ToList materializes
        /// the rows before the context is disposed.
        /// </summary>
        private List<SLCShipmentByOrder> GetList(long eodShipmentInformationId, DateTime shipDate)
        {
            using (var dbContext =
                new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return dbContext.SLCShipmentByOrders
                    .Where(sbo => sbo.SLCShipmentInformation_Id == eodShipmentInformationId)
                    .ToList();
            }
        }

        /// <summary>
        /// Turns a load result into the adjustment values, then delegates to the overload that
        /// loads the matching headers and updates each one in Syspro.
        /// </summary>
        internal override void UpdateProcess(SLCShipmentInformation eodShipmentInformation,
            BanyanShipmentResult siLoadResult)
        {
            var ltlHeaderMessage = string.Empty;
            var ltlDetailMessage = string.Empty;
            var freightChargeMultiplier = 1m;
            var freightCostMultiplier = 1m;

            // With a PRO number the detail line reads like "PRO 123 -- 450 lbs"; otherwise the BOL
            // number is used, as in "BOL#: 77 -- 450 lbs".
            if (!string.IsNullOrEmpty(siLoadResult.ProNumber))
                ltlDetailMessage = "PRO " + siLoadResult.ProNumber + " -- " +
                                   siLoadResult.Weight.ToString() + " lbs";
            else
                ltlDetailMessage = "BOL#: " + siLoadResult.BolNumber + " -- " +
                                   siLoadResult.Weight.ToString() + " lbs";

            // The pallet quantity is formatted with no decimals, so 3 becomes "3 Pallet(s)
            // <service> <date>"; a missing quantity prints "0", and a missing ship date leaves the
            // date off.
            ltlHeaderMessage = (eodShipmentInformation.PalletQty.HasValue
                                   ? eodShipmentInformation.PalletQty.Value.ToString("F0")
                                   : "0") +
                               " Pallet(s) " + siLoadResult.CarrierServiceName +
                               (eodShipmentInformation.ShipDate.HasValue
                                   ? " " + eodShipmentInformation.ShipDate.Value.ToShortDateString()
                                   : "");

            var chargeValue =
                eodShipmentInformation.ShipmentAndHandlingPublishedCharge.HasValue
                    ? eodShipmentInformation.ShipmentAndHandlingPublishedCharge.Value
                    : 0;

            // The multiplier scales the published charge to the load result's charge; for example,
            // 100 published and 120 charged gives 1.2. A null or zero published charge keeps 1,
            // which also avoids dividing by zero.
            if (chargeValue > 0 && chargeValue != siLoadResult.FreightCharge)
                freightChargeMultiplier = siLoadResult.FreightCharge / chargeValue;

            var costValue =
                eodShipmentInformation.ShipmentAndHandlingNegotiatedCharge.HasValue
                    ? eodShipmentInformation.ShipmentAndHandlingNegotiatedCharge.Value
                    : 0;

            // The cost multiplier works the same way against the negotiated charge; for example,
            // 80 negotiated and 60 billed gives 0.75.
            if (costValue > 0 && costValue != siLoadResult.FreightCost)
                freightCostMultiplier = siLoadResult.FreightCost / costValue;

            // A null ship date becomes DateTime.MinValue, which the next overload uses in its log
            // lines; the pay type is upper-cased here before any comparison.
            UpdateProcess(eodShipmentInformation.ShipDate.GetValueOrDefault(), eodShipmentInformation.Id,
                freightChargeMultiplier, freightCostMultiplier, ltlHeaderMessage, ltlDetailMessage,
                siLoadResult.PayType.ToUpper());
        }

        /// <summary>
        /// Logs the outcome around the per-header update; when no headers exist for the id, it logs
        /// twice and returns without any Syspro call.
        /// </summary>
        private void UpdateProcess(DateTime shipDate, long eodShipmentInformationId,
            decimal freightChargeMultiplier, decimal freightCostMultiplier, string ltlHeaderMessage,
            string ltlDetailMessage, string payType)
        {
            var lstShipmentByOrder = GetList(eodShipmentInformationId, shipDate);

            if (lstShipmentByOrder.Count == 0)
            {
                LogHelper.SLCLogMessage("No record found for SLCShipmentInformation Id : " +
                                        eodShipmentInformationId.ToString() + " and ShipDate : " +
                                        shipDate.ToString() + " in ShipmentByOrder to be voided");
                LogHelper.SLCLogMessage("Update Proces for SLCShipmentInformation Id : " +
                                        eodShipmentInformationId.ToString() + " and ShipDate : " +
                                        shipDate.ToString() + " Ended");
                return;
            }

            LogHelper.SLCLogMessage(lstShipmentByOrder.Count.ToString() +
                                    " records found for SLCShipmentInformation Id : " +
                                    eodShipmentInformationId.ToString() +
                                    " in ShipmentByOrder to be updated");

            UpdateProcess(lstShipmentByOrder, freightChargeMultiplier, freightCostMultiplier,
                ltlHeaderMessage, ltlDetailMessage, payType);

            LogHelper.SLCLogMessage("Update Proces for SLCShipmentInformation Id : " +
                                    eodShipmentInformationId.ToString() + " Ended");
        }

        /// <summary>
        /// For each header, sends that header's sales order to SysproEODManager with the shared
        /// multipliers and messages, plus a tracking message chosen from the pay type.
        /// </summary>
        private void UpdateProcess(List<SLCShipmentByOrder> lstShipmentByOrder,
            decimal freightChargeMultiplier, decimal freightCostMultiplier,
            string ltlHeadMessage, string ltlDetailMessage, string payType)
        {
            var trackingMessage = string.Empty;
            foreach (var slcShipmentByOrder in lstShipmentByOrder)
            {
                // Only "COLLECT" selects the freight-collect message; "PREPAID" and any other
                // value, including an empty string, get the prepaid message.
                if (payType.ToUpper() == "COLLECT")
                    trackingMessage = "Freight Collect(EOD)";
                else if (payType.ToUpper() == "PREPAID")
                    trackingMessage = "Prepaid Shipment(EOD)";
                else
                    trackingMessage = "Prepaid Shipment(EOD)";
                LogHelper.SLCLogMessage("Updating LineItems for ShipmentByOrder Id : " +
                                        slcShipmentByOrder.Id.ToString());
                sysproEODManager.UpdateProcess(slcShipmentByOrder.SalesOrder,
                    freightChargeMultiplier, freightCostMultiplier, ltlHeadMessage, ltlDetailMessage,
                    trackingMessage);
            }
        }

        /// <summary>
        /// Saves the whole list with one SaveChanges against the connection string the caller
        /// supplies, not the configured central connection.
        /// </summary>
        internal override void InsertAll(string connectionString,
            List<SLCShipmentByOrder> lstShipmentByOrders)
        { 
            using (var dbContext = new EvlaViaDBContext(connectionString))
            {
                dbContext.SLCShipmentByOrders.AddRange(lstShipmentByOrders);
                dbContext.SaveChanges();
            }
        }       
    }
}
