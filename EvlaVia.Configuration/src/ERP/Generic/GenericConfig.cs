/*
 * Holds settings for a generic ERP connection and builds ADO.NET connection strings for several
 * database providers. ConnectionId, DbProvider and DataSourceKind are stored as numbers in Config,
 * and three formulas are stored as text. The connection methods load an ERPDataSource record
 * through ERPDataSourceRepository and pass it to BuildConnectionString, which reads DbProvider on
 * each call to choose the format.
 */
using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Repository;

namespace EvlaVia.Configuration.ERP.Generic
{
    public class GenericConfig : DbHelper
    {
        /// <summary>
        /// Config key names; renaming one detaches its property from values already saved.
        /// </summary>
        private const string ConnIdField = "GenericConnectionId";
        private const string DbProviderField = "GenericDbProvider";
        private const string DataSourceKindField = "GenericDataSourceKind";
        private const string OrderLoaderFormulaField = "GenericOrderLoaderFormula";
        private const string OrderListFormulaField = "GenericOrderListFormula";
        private const string WriteBackFormulaField = "GenericWriteBackFormula";

        public long ConnectionId
        {
            get
            {
                long value;
                // Text that does not parse gives 0, and 0 or less makes GetADONetConnectionString
                // use the primary connection.
                if (long.TryParse(Config.GetKeyValue(ConnIdField, "0"), out value)) return value;
                return 0;
            }
            set
            {
                Config.SetKeyValue(ConnIdField, value.ToString(), false);
            }
        }

        public ERPDataSourceKind DataSourceKind
        {
            get
            {
                int value;
                // Stored as the enum's integer, with SqlServer's number as the fallback. Text that
                // does not parse, or an integer no member has, returns SqlServer.
                if (int.TryParse(Config.GetKeyValue(DataSourceKindField, ((int)ERPDataSourceKind.Database).ToString()), out value)
                    && Enum.IsDefined(typeof(ERPDataSourceKind), value))
                {
                    return (ERPDataSourceKind)value;
                }
                return ERPDataSourceKind.Database;
            }
            set
            {
                Config.SetKeyValue(DataSourceKindField, ((int)value).ToString(), false);
            }
        }

        public ERPDataSourceProvider DbProvider
        {
            get
            {
                int value;
                // Same scheme as DataSourceKind: integer storage, with SqlServer for anything
                // unparsable or undefined.
                if (int.TryParse(Config.GetKeyValue(DbProviderField, ((int)ERPDataSourceProvider.SqlServer).ToString()), out value)
                    && Enum.IsDefined(typeof(ERPDataSourceProvider), value))
                {
                    return (ERPDataSourceProvider)value;
                }
                return ERPDataSourceProvider.SqlServer;
            }
            set
            {
                Config.SetKeyValue(DbProviderField, ((int)value).ToString(), false);
            }
        }

        public string OrderLoaderFormula
        {
            get
            {
                return Config.GetKeyValue(OrderLoaderFormulaField, string.Empty);
            }
            set
            {
                // Null becomes an empty string, so Config is never handed null for a formula.
                Config.SetKeyValue(OrderLoaderFormulaField, value ?? string.Empty, false);
            }
        }

        public string OrderListFormula
        {
            get
            {
                return Config.GetKeyValue(OrderListFormulaField, string.Empty);
            }
            set
            {
                Config.SetKeyValue(OrderListFormulaField, value ?? string.Empty, false);
            }
        }

        public string WriteBackFormula
        {
            get
            {
                return Config.GetKeyValue(WriteBackFormulaField, string.Empty);
            }
            set
            {
                Config.SetKeyValue(WriteBackFormulaField, value ?? string.Empty, false);
            }
        }

        /// <summary>
        /// Returns the generic ADO.NET connection string based on the configured data source and provider.
        /// </summary>
        public override string GetADONetConnectionString()
        {
            long connId = ConnectionId;
            ERPDataSourceRepository repo = new ERPDataSourceRepository();
            // A positive ConnectionId picks that record; otherwise the primary connection is used.
            ERPDataSource dataSource = connId > 0 ? repo.GetById(connId) : repo.GetPrimaryConnection();

            return BuildConnectionString(dataSource);
        }

        /// <summary>
        /// Returns the generic ADO.NET connection string based on the specified connection ID.
        /// </summary>
        public override string GetADONetConnectionStringById(long connectionId)
        {
            ERPDataSourceRepository repo = new ERPDataSourceRepository();
            // This method has no primary fallback: the id is looked up as given, and a null record
            // gives an empty string.
            ERPDataSource dataSource = repo.GetById(connectionId);

            return BuildConnectionString(dataSource);
        }

        private string BuildConnectionString(ERPDataSource dataSource)
        {
            if (dataSource == null)
            {
                return string.Empty;
            }

            // Null fields become "" so the formats below never print null. A password starting
            // with "enc_" is decrypted after the marker is removed.
            string password = dataSource.Password ?? string.Empty;
            if (password.StartsWith("enc_"))
            {
                password = Common.Helpers.EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }

            string server = dataSource.Server ?? string.Empty;
            string database = dataSource.DatabaseName ?? string.Empty;
            string userId = dataSource.UserId ?? string.Empty;
            // Port is text only when set, and the formats that take a port add it only in that
            // case.
            string port = dataSource.Port.HasValue ? dataSource.Port.Value.ToString() : string.Empty;

            // DbProvider is read from Config here, so the format follows the stored provider, not
            // DataSourceKind.
            switch (DbProvider)
            {
                case ERPDataSourceProvider.SqlServer:
                    // Windows authentication uses integrated security and writes no credentials.
                    // Both forms set TrustServerCertificate=True, and the login form wraps the
                    // password in double quotes.
                    if (dataSource.IsWindowsAuthentication)
                    {
                        return string.Format("Server={0};Integrated Security=true;Database={1};TrustServerCertificate=True;", server, database);
                    }
                    return string.Format("Server={0};User Id={1};Password=\"{2}\";Database={3};TrustServerCertificate=True;", server, userId, password, database);

                case ERPDataSourceProvider.Oracle:
                    // Without a port, Data Source is the server value alone and the database is
                    // unused. With a port, server db1, port 1600 and database SALES give Data
                    // Source=db1:1600/SALES.
                    string dataSourceWithPort = string.IsNullOrWhiteSpace(port) ? server : string.Format("{0}:{1}/{2}", server, port, database);
                    return string.Format("Data Source={0};User Id={1};Password={2};", dataSourceWithPort, userId, password);

                case ERPDataSourceProvider.MySql:
                    // With port 3307 this yields
                    // Server=db1;Port=3307;Database=SALES;Uid=...;Pwd=...; and without a port the
                    // Port segment is dropped.
                    return string.Format("Server={0};{1}Database={2};Uid={3};Pwd={4};", server, string.IsNullOrWhiteSpace(port) ? string.Empty : "Port=" + port + ";", database, userId, password);

                case ERPDataSourceProvider.PostgreSql:
                    // Same optional Port segment, with Host and Username keys.
                    return string.Format("Host={0};{1}Database={2};Username={3};Password={4};", server, string.IsNullOrWhiteSpace(port) ? string.Empty : "Port=" + port + ";", database, userId, password);

                case ERPDataSourceProvider.Odbc:
                    // The server field is used as the ODBC DSN name; with Windows authentication
                    // only the DSN is written.
                    if (dataSource.IsWindowsAuthentication)
                    {
                        return string.Format("dsn={0};", server);
                    }
                    return string.Format("dsn={0};UID={1};PWD=\"{2}\";", server, userId, password);

                case ERPDataSourceProvider.OleDb:
                    // The server field is returned as the complete OLE DB connection string.
                    return server;

                case ERPDataSourceProvider.Sqlite:
                    // The database name becomes the Data Source, the file SQLite opens.
                    return string.Format("Data Source={0};", database);

                default:
                    // A provider value without a case gives an empty string.
                    return string.Empty;
            }
        }
    }
}
