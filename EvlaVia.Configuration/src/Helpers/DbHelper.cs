/*
 * Runs SQL on SQL Server and returns the rows as a DataTable, as ExpandoObjects keyed by column
 * name, or as one field's value in a string. The table-based overloads build the SQL text from a
 * table name, a row limit and a raw WHERE fragment, then hand it to the query overloads, which end
 * in GetDataTable or a scalar command. Subclasses supply the connection strings. Every public
 * query method first stores its connectionId argument in ConnectionId, and the ConnectionString
 * getter reads that property, so the chosen connection takes effect only after that assignment.
 */
using EvlaVia.Helpers;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using Microsoft.Data.SqlClient;
using System;
using System.Data.Common;

namespace EvlaVia.Configuration.Helpers
{
    public abstract class DbHelper
    {
        public abstract string GetADONetConnectionString();

        public abstract string GetADONetConnectionStringById(long connectionId);

        /// <summary>
        /// Picks the connection from the ConnectionId property: with ConnectionId 3 it returns
        /// GetADONetConnectionStringById(3), and with null it returns the subclass's default
        /// string.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                if (ConnectionId != null)
                {
                    return GetADONetConnectionStringById(ConnectionId.Value);
                }

                return GetADONetConnectionString();
            }
        }

        /// <summary>
        /// Shared mutable state: each query method overwrites it with its own connectionId
        /// argument, so a call made without one resets it to null and the default connection.
        /// </summary>
        public int? ConnectionId { get; set; }

        public List<dynamic> GetDynamicList(string tableName, string whereCondition = "", int maxRecords = 100, int? connectionId = null)
        {
            string query = string.Empty;
            ConnectionId = connectionId;

            if (!string.IsNullOrEmpty(whereCondition))
            {
                // Table name, WHERE text and limit are spliced in verbatim; tableName "Orders",
                // whereCondition "Status = 1" and maxRecords 100 give "select top 100 * from
                // Orders WHERE Status = 1;".
                query = $"select top {maxRecords} * from {tableName} WHERE {whereCondition};";
            }
            else
            {
                query = $"SELECT top {maxRecords} * FROM " + tableName;
            }

            return GetDynamicList(query, connectionId);
        }

        public List<dynamic> GetDynamicList(string query, int? connectionId = null)
        {
            ConnectionId = connectionId;
            // No rows gives null, not an empty list, so callers must check for null.
            List<dynamic> lst = null;
            DataTable dt = GetDataTable(query, connectionId);
            if (dt != null && dt.Rows.Count > 0)
            {
                lst = new List<dynamic>();
                foreach (DataRow dr in dt.Rows)
                {
                    lst.Add(ToExpandoObject(dr));
                }
            }


            return lst;
        }

        public DataTable GetDataTable(string query, int? connectionId = null)
        {
            ConnectionId = connectionId;
            DataTable dtbl = new DataTable();

            try
            {
                // The adapter runs the query on the already-open connection, and the using block
                // closes that connection once Fill has loaded every row.
                using (SqlConnection cn = new SqlConnection(ConnectionString))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand(query, cn);
                    using (SqlDataAdapter data = new SqlDataAdapter(query, cn))
                    {
                        data.Fill(dtbl);
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogMessage(e.ToString(), "", "GetDataTable");
                // The exception is logged and then rethrown with its original stack, so callers
                // still see the failure.
                throw;
            }

            return dtbl;
        }

        public DataTable GetDataTable(string tableName, string whereCondition = "", int maxRecords = 100, int? connectionId = null)
        {
            ConnectionId = connectionId;
            string query = string.Empty;

            if (!string.IsNullOrEmpty(whereCondition))
            {
                query = $"select top {maxRecords} * from {tableName} WHERE {whereCondition};";
            }
            else
            {
                query = $"SELECT top {maxRecords} * FROM " + tableName;
            }

            return GetDataTable(query, connectionId);
        }

        public string GetFieldValue(string tableName, string fieldName, string whereCondition, int? connectionId = null)
        {
            ConnectionId = connectionId;
            string query = string.Empty;
            string result = string.Empty;

            try
            {
                if (!String.IsNullOrEmpty(whereCondition))
                {
                    query = "SELECT top 1 " + fieldName + " FROM " + tableName + " WHERE " + whereCondition;
                }
                else
                {
                    query = "SELECT top 1 " + fieldName + " FROM " + tableName;

                }

                using (SqlConnection cn = new SqlConnection(ConnectionString))
                {
                    cn.Open();
                    SqlCommand cmd = new SqlCommand(query, cn);
                    // ExecuteScalar gives null when no row matches and DBNull for a NULL field,
                    // whose ToString is empty, so both cases return an empty string.
                    if (cmd.ExecuteScalar() != null)
                    {
                        result = cmd.ExecuteScalar().ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "GetFieldValue");
                throw;
            }

            return result;
        }

        public dynamic GetSingleEntity(string tableName, string whereCondition, int? connectionId = null)
        {
            ConnectionId = connectionId;
            string query = "";
            if (!String.IsNullOrEmpty(whereCondition))
            {
                query = "SELECT top 1 * FROM " + tableName + " WHERE " + whereCondition;
            }
            else
            {
                query = "SELECT top 1 * FROM " + tableName;
            }


            DataTable dt = GetDataTable(query, connectionId);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                return ToExpandoObject(dr);
            }

            // No matching row yields null.
            return null;

        }

        /// <summary>
        /// Each column becomes a member named after it that holds the raw cell value, so NULL cells
        /// stay DBNull.Value rather than null.
        /// </summary>
        public dynamic ToExpandoObject(DataRow dr)
        {
            IDictionary<string, object> obj = new ExpandoObject();
            foreach (DataColumn dc in dr.Table.Columns)
            {
                obj.Add(dc.ColumnName, dr[dc]);
            }

            return obj;
        }
    }
}
