using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Syspro.Library.Repository;
using EvlaVia.Tests.Configuration;
using Xunit;

namespace EvlaVia.Tests.Erp
{
    /// <summary>
    /// How RmaMasterRepository.LoadByRmaNumber (Syspro Return mode) reads the lines of an RMA; the ERP database is SQL Server
    /// and not here, so the private step that takes the open connection runs on SQLite tables with the columns it reads.
    /// </summary>
    [Collection("Config")]
    public class SysproTests
    {
        [Fact]
        public void RmaLineWithANumericUnitQuantityLoadsItsQuantities()
        {
            EvlaViaDbFixture.NewDatabase();
            Config.License.ERPName = ERPName.SYSPRO.ToString();
            Config.ERP.Syspro.Mode = SysproConfigMode.Return;
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                new SQLiteCommand("create table RmaDetail (RmaNumber text, RmaLineNumber decimal, LineType text, StockCode text, UnitQuantity decimal, AuthorizedQty decimal);" +
                    "create table InvMaster (StockCode text); create table RmaDetailBin (RmaNumber text, RmaLineNumber decimal);" +
                    "insert into RmaDetail values ('RMA1', 1, '1', 'A-100', 4, 3);", connection).ExecuteNonQuery();
                var load = typeof(RmaMasterRepository).GetMethod("LoadDetailsByRmaNumber", BindingFlags.NonPublic | BindingFlags.Instance);

                var line = ((HashSet<OrderDetail>)load.Invoke(new RmaMasterRepository(), new object[] { connection, "RMA1", new Order() })).Single();

                Assert.Equal("4", line.OrderQty);
                Assert.Equal("3", line.ShipQty);
            }
        }
    }
}
