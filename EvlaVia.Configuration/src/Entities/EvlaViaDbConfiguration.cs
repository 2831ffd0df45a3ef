using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.EntityClient;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.SqlServer;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace EvlaVia.Configuration.Entities
{
    /// <summary>
    /// Registers the EF6 providers of the configuration's contexts in code (in place of app.config):
    /// SQL Server for EvlaViaDB and SQLite for the local .db3 files.
    /// </summary>
    public class EvlaViaDbConfiguration : DbConfiguration
    {
        public EvlaViaDbConfiguration()
        {
            SetProviderServices("System.Data.SqlClient", SqlProviderServices.Instance);
            SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            SetProviderServices("System.Data.SQLite", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            SetProviderFactoryResolver(new ProviderFactoryResolver());
        }

        private class ProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                if (connection is SQLiteConnection) return SQLiteFactory.Instance;
                if (connection is EntityConnection) return EntityProviderFactory.Instance;
                if (connection is SqlConnection) return SqlClientFactory.Instance;
                return DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
