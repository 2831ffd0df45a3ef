/*
 * Updates SorMaster header rows after shipment processing or a void, and counts headers by order.
 * Update fills a SysproSorMaster with only the fields to change: status "8" on request,
 * NextDetailLine, and, depending on configuration, ReqShipDate, EntInvoiceDate and LastOperator.
 * InsertUpdateMaster then writes it to the row matched by SalesOrder. UpdateStatusFromVoider uses
 * the same path to set status "4".
 */
using Dapper;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Expressions;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Syspro.Library.Models;
using System;
using System.Data;
using System.Data.SqlClient;

namespace EvlaVia.Syspro.Library.Repository.Delivery
{
    public class SorMasterRepository : MasterRepositoryDapper
    {
        /// <summary>
        /// Writes the post-shipment header fields for one order. OrderStatus is only set to "8"
        /// when isUpdateStatus is true, while NextDetailLine is always written.
        /// </summary>
        protected internal override void Update(string salesOrder, decimal nextDetailLine, bool isUpdateStatus, ShipRequest shipRequest, ShipResult shipResult)
        {
            SysproSorMaster master = new SysproSorMaster();

            if (isUpdateStatus)
            {
                master.OrderStatus = "8"; //Update Order Staus.
            }

            master.NextDetailLine = nextDetailLine; //Update Next Detail Line.

            // Both date options read the same ShipDate text, and a value that does not parse
            // leaves that date unset.
            if (Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateReqShipDateWithShipmentDate
                && DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime updateReqShipDate))
                master.ReqShipDate = updateReqShipDate;

            if (Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateEntInvoiceDateWithShipmentDate
                && DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime updateEntInvoiceDate))
                master.EntInvoiceDate = updateEntInvoiceDate;

            // A blank setting leaves LastOperator untouched. Otherwise the setting is evaluated as
            // a formula against the request and result, with 20 passed to FormulaHelper.
            string updateLastOperatorTo = Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo;
            if (!string.IsNullOrWhiteSpace(updateLastOperatorTo))
                master.LastOperator = FormulaHelper.GetStringResult(updateLastOperatorTo, shipRequest, shipResult, 20);

            string whereClause = $"SalesOrder = '{salesOrder?.Replace("'", "''")}'";

            InsertUpdateMaster(master, true, whereClause);
        }

        /// <summary>
        /// Returns the number of headers with this order number, which is zero when the order does
        /// not exist.
        /// </summary>
        internal override int GetCountByOrderId(string orderId)
        {
            string query = "Select Count(*) From SorMaster Where SalesOrder = @salesOrder";
            using (IDbConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                return connection.ExecuteScalar<int>(query, new { salesOrder = orderId });
            }
        }

        /// <summary>
        /// Sets only OrderStatus to "4" on the voided order's header.
        /// </summary>
        internal override void UpdateStatusFromVoider(string orderId)
        {
            SysproSorMaster master = new SysproSorMaster();
            master.OrderStatus = "4"; //Update Order Staus.

            string whereClause = $"SalesOrder = '{orderId?.Replace("'", "''")}'";

            InsertUpdateMaster(master, true, whereClause);
        }

        /// <summary>
        /// Updates the rows matched by whereClause when isUpdate is true and inserts otherwise,
        /// using the version types from SysproEntityHelper on a new connection.
        /// </summary>
        private void InsertUpdateMaster(SysproSorMaster master, bool isUpdate = false, string whereClause = null)
        {
            Type tableVersion = SysproEntityHelper.GetSysproTableVersion();
            Type columnVersion = SysproEntityHelper.GetSysproColumnVersion();

            using (SqlConnection conn = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                Database database = new Database(conn);

                if (isUpdate)
                    database.Update<SysproSorMaster>(master, tableVersion, columnVersion, whereClause);
                else
                    database.Insert<SysproSorMaster>(master, tableVersion, columnVersion);
            }
        }
    }
}
