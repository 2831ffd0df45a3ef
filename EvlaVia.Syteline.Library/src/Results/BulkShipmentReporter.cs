/*
 * Writes the configured next bulk shipment ID into an ERP table row for a bulk-shipment order,
 * then advances that ID in configuration. Report reads the ID, resolves the target table and
 * column from a configured dotted name, and hands them to UpdateField, which runs the UPDATE
 * through one shared SqlClientHelper. Report should run before UpdateNextBulkShipmentID, or the
 * row receives the already advanced ID.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using System;

namespace EvlaVia.Syteline.Library.Results
{
    public class BulkShipmentReporter
    {
        /// <summary>
        /// Built once per reporter from the Syteline connection string and reused by every
        /// UpdateField call.
        /// </summary>
        private SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syteline.GetADONetConnectionString());

        internal void Report(ShipRequest shipRequest, Order order)
        {
            try
            {
                // Is bulk shipment
                if (!shipRequest.IsBulkShipment)
                {
                    return;
                }

                // Report to Database
                var fieldName = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.CompletedTransactionIndentifierField;
                // Configured ID as a string, stored as-is in the row.
                var value = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess;

                // if fields are empty   
                if (string.IsNullOrWhiteSpace(fieldName) || string.IsNullOrWhiteSpace(value))
                {
                    return;
                }

                // Split table and field
                var fieldNameArray = fieldName.Split('.');
                // Only names with exactly three dot-separated parts are used, first part ignored:
                // "x.tbl.col" updates column col of table tbl; any other shape silently does
                // nothing.
                if (fieldNameArray.Length == 3)
                {
                    var tableName = fieldNameArray[1];
                    var field = fieldNameArray[2];

                    // Update field to value
                    this.UpdateField(tableName, field, value, order.SalesOrder);
                }
                return;
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so callers carry on.
                LogHelper.LogMessage("Error in BulkShipmentReporter: "+ ex.ToString());
            }
        }

        private void UpdateField(string tableName, string fieldName, string value, string saleOrder)
        {
            // Database is different depending on the SL mode
            var searchField = Config.ERP.Syteline.Mode == SytelineConfigMode.CSI ? "co_num" : "shipment_id";

            // Make sql command
            var cmd = string.Format("UPDATE {0} set {1} = '{2}' where {3} = '{4}'", tableName, fieldName, EscapeSqlLiteral(value), searchField, EscapeSqlLiteral(saleOrder));
            LogHelper.LogMessage(cmd);

            // Execute
            this.sqlClientHelper.ExecuteNonQuery(cmd);
        }

        private static string EscapeSqlLiteral(string text)
        {
            // Doubling quotes keeps them inside the literal: O'Neil becomes O''Neil.
            return text == null ? null : text.Replace("'", "''");
        }

        /// <summary>
        /// Update next bulk shipment id
        /// </summary>
        /// <param name="isBulkShipment"></param>
        public void UpdateNextBulkShipmentID(bool isBulkShipment)
        {
            if (!isBulkShipment)
            {
                return;
            }

            // Get bulk option
            var valueStr = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess;
            // A null setting converts to 0; non-numeric text throws FormatException, which this
            // method does not catch.
            int value = Convert.ToInt32(valueStr);

            // With Next "41", Last becomes "41" and Next "42".
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.LastBulkShipmentIDProcessed = value.ToString();
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess = Convert.ToString(value + 1);
        }
    }
}
