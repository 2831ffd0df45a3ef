/*
 * Writes a bulk-shipment identifier onto an order row and moves the configured counter forward.
 * Report reads two bulk-shipping settings and splits the identifier-field setting into a table and
 * a column. UpdateField then writes the configured next ID into that column for the order, using
 * an UPDATE that ExecuteNonQuery runs. UpdateNextBulkShipmentID is separate: it copies the next ID
 * into the last-processed setting and adds one to the next ID. If it is called after Report, the
 * value just written becomes the last-processed one.
 */
using Microsoft.Data.SqlClient;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using System;
using SysproCommon = EvlaVia.Common.Enums;
namespace EvlaVia.Syspro.Library.Results
{
    class BulkShipmentReporter
    {
        internal void Report(ShipRequest shipRequest, Order order)
        {

            if (!shipRequest.IsBulkShipment) return;


            var completedTransactionIndentifierField =
                Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.CompletedTransactionIndentifierField;

            var nextBulkShipmentIDProcess =
                Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess;

            // Non-bulk shipments, and a blank value in either setting, leave the database
            // untouched.
            if (string.IsNullOrWhiteSpace(completedTransactionIndentifierField)
                || string.IsNullOrWhiteSpace(nextBulkShipmentIDProcess)) return;

            // The field setting is read as three dot-separated parts. For example,
            // "X.SorMasterPlus.Field" gives table SorMasterPlus and column Field. The first part
            // is ignored, and any other part count skips the update without logging.
            var arr = completedTransactionIndentifierField.Split('.');

            if (arr.Length == 3)
            {
                var tableName = arr[1];
                var fieldName = arr[2];

                UpdateField(tableName, fieldName, nextBulkShipmentIDProcess, order.SalesOrder);
            }

        }
        private void UpdateField(string tableName, string fieldName, string value, string saleOrder)
        {

            // The Plus table names become bracketed names, since a + sign is not valid in an
            // unquoted SQL Server identifier; any other name passes through unchanged.
            tableName = tableName.Replace("SorMasterPlus", "[CusSorMaster+]");
            tableName = tableName.Replace("MdnMasterPlus", "[CusMdnMaster+]");
            // Delivery mode matches rows by SalesOrder and every other mode by DispatchNote, but
            // both bind the same order number passed in.
            var whereClauseKeyName = Config.ERP.Syspro.Mode == SysproCommon.SysproConfigMode.Delivery ?
                "SalesOrder" : "DispatchNote";

            // Table, column and key names are spliced into the text because SQL parameters cannot
            // stand for identifiers; only the value and the order number are bound as parameters.
            var sql = $"UPDATE {tableName} set {fieldName} = @value where {whereClauseKeyName} = @saleOrder";

            LogHelper.LogMessage(sql);

            ExecuteNonQuery(sql,
                new SqlParameter("@value", value ?? ""),
                new SqlParameter("@saleOrder", saleOrder ?? ""));

        }
        /// <summary>
        /// Opens a new connection for each call, and the using blocks dispose the command and
        /// connection even when the statement throws.
        /// </summary>
        private void ExecuteNonQuery(string sql, params SqlParameter[] parameters)
        {
            using (var con = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            using (var cmd = new SqlCommand(sql, con))
            {
                cmd.Parameters.AddRange(parameters);
                con.Open();
                cmd.ExecuteNonQuery();
            }
        }
        public void UpdateNextBulkShipmentID(bool isBulkShipment)
        {
            if (!isBulkShipment) return;

            // Convert.ToInt32 throws on a setting that is not a whole number, and a null setting
            // converts to 0. For example, next ID "41" stores "41" as last processed and "42" as
            // next.
            var currentSalesOrder = Convert.ToInt32(Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess);
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.LastBulkShipmentIDProcessed = currentSalesOrder.ToString();
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess = Convert.ToString(currentSalesOrder + 1);

        }

    }

}
