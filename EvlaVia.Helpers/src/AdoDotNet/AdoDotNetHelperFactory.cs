using EvlaVia.Common.Enums;
using System.Data.Common;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SQLite;

namespace EvlaVia.Helpers.AdoDotNet
{
    /// <summary>
    /// The helper for a generic ERP data source's provider. Oracle, MySQL and PostgreSQL go through the ADO.NET provider
    /// registered on the machine under its usual invariant name.
    /// </summary>
    public static class AdoDotNetHelperFactory
    {
        public static AdoDotNetHelper Create(ERPDataSourceProvider provider, string connectionString)
        {
            switch (provider)
            {
                case ERPDataSourceProvider.Odbc:
                    return new OdbcClientHelper(connectionString);
                case ERPDataSourceProvider.OleDb:
                    return new OledbClientHelper(connectionString);
                case ERPDataSourceProvider.Sqlite:
                    return new AdoDotNetHelper(SQLiteFactory.Instance, connectionString);
                case ERPDataSourceProvider.Oracle:
                    return new AdoDotNetHelper(DbProviderFactories.GetFactory("Oracle.ManagedDataAccess.Client"), connectionString);
                case ERPDataSourceProvider.MySql:
                    return new AdoDotNetHelper(DbProviderFactories.GetFactory("MySql.Data.MySqlClient"), connectionString);
                case ERPDataSourceProvider.PostgreSql:
                    return new AdoDotNetHelper(DbProviderFactories.GetFactory("Npgsql"), connectionString);
                default:
                    return new SqlClientHelper(connectionString);
            }
        }
    }
}
