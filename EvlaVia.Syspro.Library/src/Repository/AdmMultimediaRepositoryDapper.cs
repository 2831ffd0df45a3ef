/*
 * Reads and writes rows of the AdmMultimedia table in the Syspro database, opening a fresh SQL
 * connection per call from the configured connection string. Counting runs a Dapper scalar query,
 * while inserting fills a SysproAdmMultimedia entity and hands it to a Database helper with table
 * and column types from SysproEntityHelper.
 */
using Dapper;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Entity.Dynamic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using EvlaVia.Syspro.Library.Helpers;
using EvlaVia.Syspro.Library.Models;
using Config = EvlaVia.Configuration.Config;

namespace EvlaVia.Syspro.Library.Repository
{
    public class AdmMultimediaRepositoryDapper
    {
        internal int GetCountByOrderId(string salesOrder, List<string> objectTypes)
        {
            int sysproOrderCount = 0;
            // Dapper expands the list parameter after "in" into one SQL parameter per element of
            // objectTypes.
            string sql = "Select Count(*) From AdmMultimedia Where KeyField = @salesOrder and ObjectType in @objectTypes";
            using (IDbConnection conn = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                // Counts rows whose KeyField equals salesOrder and whose ObjectType matches any
                // listed type.
                sysproOrderCount = conn.ExecuteScalar<int>(sql, new { salesOrder, objectTypes });
            }
            return sysproOrderCount;
        }

        internal void Insert(string multimediaFlag, string salesOrder, string objectType, string objectText)
        {
            var admMultimedia = new SysproAdmMultimedia();
            admMultimedia.MultimediaFlag = multimediaFlag;
            admMultimedia.KeyField = salesOrder;
            admMultimedia.ObjectType = objectType;
            admMultimedia.ObjectText = objectText;
            // Uses the default isUpdate of false, so this always takes the insert branch.
            InsertUpdateAdmMultimedia(admMultimedia);
        }

        /// <summary>
        /// whereClause is only passed on when isUpdate is true; inserts ignore it.
        /// </summary>
        private void InsertUpdateAdmMultimedia(SysproAdmMultimedia admMultimedia, bool isUpdate = false, string whereClause = null)
        {
            Type tableType = SysproEntityHelper.GetSysproTableVersion();
            Type columnType = SysproEntityHelper.GetSysproColumnVersion();
            using (IDbConnection conn = new SqlConnection(Config.ERP.Syspro.GetADONetConnectionString()))
            {
                Database database = new Database(conn);

                if (isUpdate)
                    database.Update(admMultimedia, tableType, columnType, whereClause);
                else
                    database.Insert(admMultimedia, tableType, columnType);
            }
        }
    }
}
