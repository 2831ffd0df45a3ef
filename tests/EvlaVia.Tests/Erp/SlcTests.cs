using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Linq;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Mappers;
using EvlaVia.Configuration.Repository;
using EvlaVia.SLC.Library.Helpers;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Erp
{
    /// <summary>
    /// The central shipment log (SLC) on SQLite: the central data source names the same file as EvlaViaDB,
    /// and its SQL Server connection string ("Initial Catalog") is opened as that file.
    /// </summary>
    [Collection("Config")]
    public class SlcTests
    {
        private class SqliteCatalogConnectionFactory : IDbConnectionFactory
        {
            public DbConnection CreateConnection(string nameOrConnectionString)
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = nameOrConnectionString };
                var file = builder.ContainsKey("Database") ? builder["Database"] : builder["Initial Catalog"];
                return new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = (string)file }.ConnectionString);
            }
        }

        private static void UseSqliteCentralDatabase()
        {
            var path = EvlaViaDbFixture.NewDatabase();
#pragma warning disable 618
            Database.DefaultConnectionFactory = new SqliteCatalogConnectionFactory();
#pragma warning restore 618
            new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 2, Server = "127.0.0.1,9", DatabaseName = path, UserId = "sa", Password = "x" });
        }

        [Fact]
        public void EverySytelineCartonIsSaved()
        {
            UseSqliteCentralDatabase();
            var repository = new ShipmentPackageRepository(true);

            // Cartons all carry the UCC id "Carton"; their inner boxes point at the carton's id.
            Assert.NotEqual(0, repository.Insert(new SLCShipmentPackage { SLCPackageType = "Carton", UCCId = "Carton", ShipmentId = "7" }));
            Assert.NotEqual(0, repository.Insert(new SLCShipmentPackage { SLCPackageType = "Carton", UCCId = "Carton", ShipmentId = "8" }));
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                Assert.Equal(2, context.SLCShipmentPackages.Count(p => p.UCCId == "Carton"));
            }
        }

        [Fact]
        public void DeletingASettingKeepsOtherSettingsWhoseKeysContainItsName()
        {
            UseSqliteCentralDatabase();
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                context.SLCSettings.Add(new EvlaViaSetting { Key = "UPSMode", Value = "Live" });
                context.SLCSettings.Add(new EvlaViaSetting { Key = "CarrierOptionsUPSMode", Value = "Demo" });
                context.SaveChanges();
            }

            SettingsHelper.Delete("UPSMode");

            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                Assert.Equal(new[] { "CarrierOptionsUPSMode" }, context.SLCSettings.ToList().Where(p => p.Key.EndsWith("UPSMode")).Select(p => p.Key).ToArray());
            }
        }

        [Fact]
        public void ShipmentIsLoggedCentrallyAndVoided()
        {
            var path = EvlaViaDbFixture.NewDatabase();
#pragma warning disable 618
            Database.DefaultConnectionFactory = new SqliteCatalogConnectionFactory();
#pragma warning restore 618
            Config.License.CustomerPC.AID = "A1";
            Config.License.CustomerSites.Add(new CustomerSite { SiteName = "Main" });
            new ERPDataSourceRepository().Insert(new ERPDataSource { IsPrimary = true, DataSourceType = 2, Server = "127.0.0.1,9", DatabaseName = path, UserId = "sa", Password = "x" });
            var shipRequest = new ShipRequest { Id = 41, Carrier = "LTL_FEDEX" };
            shipRequest.Orders.Add(new Order { OrderId = "5001" });
            var shipResult = new ShipResult
            {
                ShipmentInformation = new ShipmentInformation { MasterTrackingNumber = "1Z999", TrackingNumber = "1Z999", NumberOfParcels = 1, LTLPieceQuantity = 2, Carrier = "LTL_FEDEX", ServiceName = "Priority" },
                ShipTo = new ShipTo { Company = "Acme", Address1 = "1 Main Street", City = "Springfield", PostalCode = "12345-6789" },
                Parcels = new List<Parcel>()
            };

            EvlaViaAutoMapper.Configure();
            var repository = new ShipmentInformationRepository(true);
            var logged = repository.Insert(shipRequest, shipResult);

            // Read back as rows: SQLite's EF provider has no APPLY joins for the repository's nested includes.
            repository.UpdateByShipRequestId(logged.Id);
            using (var context = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var row = context.SLCShipmentInformations.Single();
                Assert.Equal(41, row.ShipRequest_Id);
                Assert.Equal("5001", row.ParentOrderId);
                Assert.Equal("1Z999", row.MasterTrackingNumber);
                Assert.Equal(2, row.PieceQty);
                Assert.Equal("Freight", row.ShipmentType);
                Assert.Equal("A1", row.StationId);
                Assert.Equal("Main", row.Warehouse);
                Assert.True(row.IsVoidIndicator);
                var byOrder = context.SLCShipmentByOrders.Single();
                Assert.Equal("5001", byOrder.OrderId);
                Assert.Equal("Acme", byOrder.CustomerName);
                Assert.Equal("123456789", byOrder.ShipPostalCode);
            }
        }
    }
}
