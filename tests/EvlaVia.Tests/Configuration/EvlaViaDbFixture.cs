using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.IO;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using SQLite.CodeFirst;
using Xunit;

namespace EvlaVia.Tests.Configuration
{
    /// <summary>
    /// EvlaViaDB on an SQLite file: EF6's connection factory opens the file that the licence's
    /// primary data source names as its database, so Config and the repositories run as the program calls them.
    /// </summary>
    public class EvlaViaDbFixture
    {
        static EvlaViaDbFixture()
        {
            SqliteStoreTypes.Register();
        }

        private class SqliteFileConnectionFactory : IDbConnectionFactory
        {
            public DbConnection CreateConnection(string nameOrConnectionString)
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = nameOrConnectionString };
                return new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = (string)builder["Database"] }.ConnectionString);
            }
        }

        public static string NewDatabase()
        {
            var path = Path.Combine(Path.GetTempPath(), "evlavia-" + Guid.NewGuid().ToString("N") + ".db3");
#pragma warning disable 618
            Database.DefaultConnectionFactory = new SqliteFileConnectionFactory();
#pragma warning restore 618
            Config.License = new LicenseConfig
            {
                CompanyId = 3,
                CustomerId = 7,
                ERPName = "Generic",
                CustomerPC = new CustomerPC { Id = 1, CustomerSiteId = 10, GroupId = 5, ConfigMode = "PC", PCName = "TESTPC" },
                EvlaViaDataSources = new List<EvlaViaDataSource> { new EvlaViaDataSource { IsPrimary = true, Server = "local", UserId = "sa", Password = "x", DatabaseName = path } }
            };
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                new SqliteCreateDatabaseIfNotExists<EvlaViaDBContext>(new DbModelBuilder()).InitializeDatabase(context);
            }
            Config.LoadSettings();
            return path;
        }
    }

    [CollectionDefinition("Config", DisableParallelization = true)]
    public class ConfigCollection { }
}
