using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using Xunit;

namespace EvlaVia.Tests.Configuration
{
    [Collection("Config")]
    public class ConnectionStringTests
    {
        private static long AddDataSource(bool isWindowsAuthentication, int? port = null)
        {
            return new ERPDataSourceRepository().Insert(new ERPDataSource
            {
                Server = "db1",
                DatabaseName = "SALES",
                UserId = "shipper",
                Password = "enc_" + EncryptionHelper.Encrypt("s3cret"),
                IsWindowsAuthentication = isWindowsAuthentication,
                Port = port,
                IsPrimary = true,
                DataSourceType = (int)ERPDataSourceType.ERP
            });
        }

        [Fact]
        public void ErpConnectionStringDecryptsThePasswordOrUsesWindowsAuthentication()
        {
            EvlaViaDbFixture.NewDatabase();
            long login = AddDataSource(false);
            long windows = AddDataSource(true);

            Assert.Equal("Server=db1;User Id=shipper;Password=\"s3cret\";Database=SALES;TrustServerCertificate=True;", Config.ERP.GetADONetConnectionString(login));
            Assert.Equal("Server=db1;Integrated Security=true;Database=SALES;TrustServerCertificate=True;", Config.ERP.GetADONetConnectionString(windows));
        }

        [Theory]
        [InlineData(ERPDataSourceProvider.SqlServer, null, "Server=db1;User Id=shipper;Password=\"s3cret\";Database=SALES;TrustServerCertificate=True;")]
        [InlineData(ERPDataSourceProvider.Oracle, 1600, "Data Source=db1:1600/SALES;User Id=shipper;Password=s3cret;")]
        [InlineData(ERPDataSourceProvider.Oracle, null, "Data Source=db1;User Id=shipper;Password=s3cret;")]
        [InlineData(ERPDataSourceProvider.MySql, 3307, "Server=db1;Port=3307;Database=SALES;Uid=shipper;Pwd=s3cret;")]
        [InlineData(ERPDataSourceProvider.PostgreSql, null, "Host=db1;Database=SALES;Username=shipper;Password=s3cret;")]
        [InlineData(ERPDataSourceProvider.Odbc, null, "dsn=db1;UID=shipper;PWD=\"s3cret\";")]
        [InlineData(ERPDataSourceProvider.OleDb, null, "db1")]
        [InlineData(ERPDataSourceProvider.Sqlite, null, "Data Source=SALES;")]
        public void GenericConnectionStringFollowsTheStoredProvider(ERPDataSourceProvider provider, int? port, string expected)
        {
            EvlaViaDbFixture.NewDatabase();
            Config.ERP.Generic.ConnectionId = AddDataSource(false, port);
            Config.ERP.Generic.DbProvider = provider;

            Assert.Equal(expected, Config.ERP.Generic.GetADONetConnectionString());
        }
    }
}
