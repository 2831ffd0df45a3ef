using System.Data;
using System.Data.SqlClient;

namespace EvlaVia.Helpers.AdoDotNet
{
    /// <summary>
    /// SQL Server access of the ERP connectors and the EvlaViaCentral database.
    /// </summary>
    public class SqlClientHelper : AdoDotNetHelper
    {
        public SqlClientHelper(string connectionString) : base(SqlClientFactory.Instance, connectionString)
        {
        }

        /// <summary>Whether a table or view of that name exists (in the given schema, when one is given).</summary>
        public bool IsTableExists(string tableName, string schema = null)
        {
            var sql = "SELECT COUNT(*) FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = @table" +
                (string.IsNullOrWhiteSpace(schema) ? "" : " AND TABLE_SCHEMA = @schema");
            var table = GetDataTable(sql, command =>
            {
                AddParameter(command, "@table", tableName);
                if (!string.IsNullOrWhiteSpace(schema))
                    AddParameter(command, "@schema", schema);
            });
            return System.Convert.ToInt32(table.Rows[0][0]) > 0;
        }

        public bool IsColumnExists(string tableName, string columnName)
        {
            var table = GetDataTable("SELECT COUNT(*) FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @table AND COLUMN_NAME = @column", command =>
            {
                AddParameter(command, "@table", tableName);
                AddParameter(command, "@column", columnName);
            });
            return System.Convert.ToInt32(table.Rows[0][0]) > 0;
        }

        /// <summary>The columns of a table: COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, IS_NULLABLE, in column order.</summary>
        public DataTable GetColumnsSchema(string tableName)
        {
            return GetDataTable("SELECT COLUMN_NAME, DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, IS_NULLABLE FROM INFORMATION_SCHEMA.COLUMNS " +
                "WHERE TABLE_NAME = @table ORDER BY ORDINAL_POSITION", command => AddParameter(command, "@table", tableName));
        }

        public string GetPrimaryKeyColumnName(string tableName)
        {
            var table = GetDataTable("SELECT k.COLUMN_NAME FROM INFORMATION_SCHEMA.TABLE_CONSTRAINTS t " +
                "JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE k ON k.CONSTRAINT_NAME = t.CONSTRAINT_NAME AND k.TABLE_NAME = t.TABLE_NAME " +
                "WHERE t.CONSTRAINT_TYPE = 'PRIMARY KEY' AND t.TABLE_NAME = @table", command => AddParameter(command, "@table", tableName));
            return table.Rows.Count > 0 ? table.Rows[0][0].ToString() : string.Empty;
        }
    }
}
