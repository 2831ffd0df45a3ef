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
using EvlaVia.Formulas.Core;
using EvlaVia.Library.SLC;
using EvlaVia.Tests.Configuration;
using EvlaVia.WPF.UserControls.Models;
using Xunit;

namespace EvlaVia.Tests.Library
{
    /// <summary>
    /// End of day on the central (SLC) database, which is SQL Server in the field: here the SLC data source names
    /// an SQLite file and EF6 opens it, so the close-out runs as the program calls it.
    /// </summary>
    [Collection("Config")]
    public class CloseoutTests
    {
        private class SqliteFileConnectionFactory : IDbConnectionFactory
        {
            public DbConnection CreateConnection(string nameOrConnectionString)
            {
                var builder = new DbConnectionStringBuilder { ConnectionString = nameOrConnectionString };
                var file = builder.ContainsKey("Database") ? builder["Database"] : builder["Initial Catalog"];
                return new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = (string)file }.ConnectionString);
            }
        }

        private class Reports : IProgress<ProgressReportModel>
        {
            public readonly List<ProgressReportModel> All = new List<ProgressReportModel>();
            public void Report(ProgressReportModel value) => All.Add(value);
        }

        private static void NewCentral(params SLCShipmentInformation[] shipments)
        {
            string path = EvlaViaDbFixture.NewDatabase();
            EvlaViaAutoMapper.Configure();
#pragma warning disable 618
            Database.DefaultConnectionFactory = new SqliteFileConnectionFactory();
#pragma warning restore 618
            Config.License.CustomerSites = new List<CustomerSite> { new CustomerSite { Id = 10, SiteName = "MAIN" } };
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.ERPDataSources.Add(new ERPDataSource { Server = "central", DatabaseName = path, UserId = "sa", Password = "x", IsPrimary = true, DataSourceType = 2, PCId = 1 });
                context.SaveChanges();
            }
            using (var central = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                central.SLCShipmentInformations.AddRange(shipments);
                central.SaveChanges();
            }
        }

        private static SLCShipmentInformation Shipment(string orderId, string warehouse = "MAIN", string status = "O", bool isVoid = false, int daysAgo = 0)
        {
            return new SLCShipmentInformation { ParentOrderId = orderId, Warehouse = warehouse, RecordStatus = status, IsVoidIndicator = isVoid, ShipDate = DateTime.Now.AddDays(-daysAgo), CarrierName = "UPS" };
        }

        private static Dictionary<string, string> Statuses()
        {
            using (var central = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                return central.SLCShipmentInformations.ToDictionary(p => p.ParentOrderId, p => p.RecordStatus);
            }
        }

        // A close-out formula as a user writes it: which of the site's shipments to close (compiled as at start; no WPF usings under Mono).
        private static void CompileCloseoutFormula(string name, string text)
        {
            FormulaUsings.Save(FormulaUsings.Defaults.Where(p => !p.StartsWith("System.Windows") && !p.StartsWith("EvlaVia.WPF")));
            using (var context = new EvlaViaDBContext(ConnectionString.EvlaViaDB))
            {
                context.Formulas.Add(new Formula { Name = name, FormulaText = text, FormulaType = "UserDefined", IsEnabled = true, PCId = Config.License.CustomerPC.Id, FormulaDocuments = new List<FormulaDocument>() });
                context.SaveChanges();
            }
            Config.LoadSettings();
            new EvlaViaCompiler().CompileAndLoadAssembly(Config.FormulaList, Config.EvlaViaClassList);
            Assert.False(Config.FormulasCompilationFailed);
        }

        [Fact]
        public void CloseoutByFormulaClosesTheShipmentsItPicksAndRecordsTheSiteClose()
        {
            NewCentral(Shipment("SO-1"), Shipment("SO-2", daysAgo: 2), Shipment("SO-3", isVoid: true), Shipment("SO-4", warehouse: "EAST"), Shipment("SO-5", status: "C"));
            CompileCloseoutFormula("Main Open Shipments",
                "using (var central = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))\r\n" +
                "{ result = central.SLCShipmentInformations.Where(p => p.Warehouse == \"MAIN\" && p.RecordStatus == \"O\").ToList(); }");
            var progress = new Reports();

            new SLCEventsManager(null).PerformEndOfDayAndCloseout(true, "Main Open Shipments", DateTime.Today, progress);

            var statuses = Statuses();
            Assert.Equal("C", statuses["SO-1"]);
            Assert.Equal("C", statuses["SO-2"]);
            Assert.Equal("C", statuses["SO-3"]);
            Assert.Equal("O", statuses["SO-4"]);
            using (var central = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                var siteClose = Assert.Single(central.EODSiteCloses.ToList());
                Assert.False(siteClose.IsClosing);
                Assert.True(siteClose.IsFormula);
                Assert.Equal("Main Open Shipments", siteClose.FormulaName);
                Assert.Equal("10", siteClose.SiteId);
                Assert.Equal(3, central.EODSiteCloseDetails.Count(p => p.EODSiteClose_Id == siteClose.Id));
            }
            Assert.Contains(progress.All, p => p.Message == "3 Shipments have been found to be processed.");
            Assert.Contains(progress.All, p => p.Message == "SLC Closeout has been completed");
            Assert.True(progress.All.Last().IsDone);
        }

        [Fact]
        public void AMissingCloseoutFormulaClosesNothing()
        {
            NewCentral(Shipment("SO-7"));
            var progress = new Reports();

            new SLCEventsManager(null).PerformEndOfDayAndCloseout(true, "No Such Formula", DateTime.Today, progress);

            Assert.Equal("O", Statuses()["SO-7"]);
            using (var central = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                Assert.Empty(central.EODSiteCloses.ToList());
            }
            Assert.Contains(progress.All, p => p.Message == "0 Shipments have been found to be processed.");
            Assert.True(progress.All.Last().IsDone);
        }

        [Fact]
        public void ACloseoutLeftRunningOverHalfAnHourDoesNotBlockTheNext()
        {
            NewCentral();
            using (var central = new EvlaViaDBContext(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                central.EODSiteCloses.Add(new EODSiteClose { SiteId = "10", IsClosing = true, InitiatedAt = DateTime.Now.AddMinutes(-45) });
                central.EODSiteCloses.Add(new EODSiteClose { SiteId = "11", IsClosing = true, InitiatedAt = DateTime.Now.AddMinutes(-5) });
                central.SaveChanges();
            }

            Assert.True(new SLCEventsManager(null).IsValidCloseout(false, null));
        }
    }
}
