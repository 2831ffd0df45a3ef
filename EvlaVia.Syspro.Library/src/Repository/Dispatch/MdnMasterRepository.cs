/*
 * Writes and counts dispatch-note header rows in MdnMaster. Update stores the next detail line
 * and, when asked, sets the note's status to "7". Config flags control whether it also sets the
 * actual delivery date and the last operator. UpdateStatusFromVoider sets the status to "5". Both
 * writes go through InsertUpdateMaster with an escaped where clause on DispatchNote.
 */
using System;
using System.Data.SqlClient;
using Dapper;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Syspro.Library.Models;
using EvlaVia.Configuration;
using EvlaVia.Entity.Dynamic;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using System.Data;

namespace EvlaVia.Syspro.Library.Repository.Dispatch
{
    public class MdnMasterRepository : MasterRepositoryDapper
    {
        /// <summary>
        /// Leaves DispatchNoteStatus null when isUpdateStatus is false, so only NextDetailLine and
        /// the optional fields below are assigned.
        /// </summary>
        protected internal override void Update(string dispatchNote, decimal nextDetailLine, bool isUpdateStatus, ShipRequest shipRequest, ShipResult shipResult)
        {
            SysproMdnMaster mdnMaster = new SysproMdnMaster
            {
                DispatchNoteStatus = (isUpdateStatus ? "7" : null),
                NextDetailLine = nextDetailLine
            };
            // The delivery date is set only when the config flag is on and the ship date text
            // parses. Otherwise the field stays unassigned.
            if (Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.IsUpdateActualDeliveryDateWithShipDate &&
                DateTime.TryParse(shipResult.ShipmentInformation.ShipDate, out DateTime shipDate))
            {
                mdnMaster.ActualDeliveryDate = shipDate;
            }
            string operatorFormula = Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo;
            if (!string.IsNullOrWhiteSpace(operatorFormula))
            {
                // The configured formula is evaluated against the ship request and result, and the
                // outcome is stored as the last operator.
                mdnMaster.LastOperator = FormulaHelper.GetStringResult(operatorFormula, shipRequest, shipResult, 20, true);
            }

            string whereClause = $"DispatchNote = '{EscapeSqlValue(dispatchNote)}'";
            InsertUpdateMaster(mdnMaster, isUpdate: true, whereClause);
        }

        /// <summary>
        /// Returns how many header rows carry this dispatch note. A result of 0 means the note is
        /// not present.
        /// </summary>
        internal override int GetCountByOrderId(string orderId)
        {
            int count;

            string sql = @"Select Count(*) From MdnMaster Where DispatchNote = @dispatchNote";
            using (IDbConnection db = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                count = db.ExecuteScalar<int>(sql, new { dispatchNote = orderId });
            }

            return count;
        }

        internal override void UpdateStatusFromVoider(string orderId)
        {
            SysproMdnMaster mdnMaster = new SysproMdnMaster
            {
                DispatchNoteStatus = "5",
            };
            string whereClause = $"DispatchNote = '{EscapeSqlValue(orderId)}'";

            InsertUpdateMaster(mdnMaster, isUpdate: true, whereClause);
        }

        /// <summary>
        /// Doubles single quotes for use inside a quoted literal; for example A'B becomes A''B.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Inserts or updates through Database on a new connection, using the table and column
        /// types from SysproEntityHelper. Updates rely on the caller's escaped where clause.
        /// </summary>
        private void InsertUpdateMaster(SysproMdnMaster master, bool isUpdate = false, string whereClause = null)
        {
            Type entityType = SysproEntityHelper.GetSysproTableVersion();
            Type columnEnum = SysproEntityHelper.GetSysproColumnVersion();
            using (SqlConnection connection = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                Database database = new Database(connection);

                if (isUpdate)
                {
                    database.Update(master, entityType, columnEnum, whereClause);
                }
                else
                {
                    database.Insert(master, entityType, columnEnum);
                }
            }
        }
    }
}
