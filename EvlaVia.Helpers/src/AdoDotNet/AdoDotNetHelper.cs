using System;
using System.Data;
using System.Data.Common;

namespace EvlaVia.Helpers.AdoDotNet
{
    /// <summary>
    /// Runs SQL text on a database through an ADO.NET provider; the ERP viewers, object getters and user formulas use it.
    /// </summary>
    public class AdoDotNetHelper
    {
        private readonly DbProviderFactory factory;
        protected readonly string connectionString;

        public AdoDotNetHelper(DbProviderFactory factory, string connectionString)
        {
            this.factory = factory;
            this.connectionString = connectionString;
        }

        protected DbConnection CreateConnection()
        {
            var connection = factory.CreateConnection();
            connection.ConnectionString = connectionString;
            return connection;
        }

        public bool IsValidConnection()
        {
            try
            {
                using (var connection = CreateConnection())
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage("Connection failed: " + ex.Message);
                return false;
            }
        }

        public DataSet GetDataSet(string sql)
        {
            return GetDataSet(sql, null);
        }

        public DataTable GetDataTable(string sql)
        {
            return GetDataTable(sql, null);
        }

        public int ExecuteNonQuery(string sql)
        {
            using (var connection = CreateConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        protected DataTable GetDataTable(string sql, Action<DbCommand> addParameters)
        {
            var dataSet = GetDataSet(sql, addParameters);
            return dataSet.Tables.Count > 0 ? dataSet.Tables[0] : new DataTable();
        }

        protected DataSet GetDataSet(string sql, Action<DbCommand> addParameters)
        {
            using (var connection = CreateConnection())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = sql;
                addParameters?.Invoke(command);
                var adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                var dataSet = new DataSet();
                adapter.Fill(dataSet);
                return dataSet;
            }
        }

        protected static void AddParameter(DbCommand command, string name, object value)
        {
            var parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
