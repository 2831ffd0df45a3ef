using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport;
using Xunit;

namespace EvlaVia.Tests.UI
{
    public class HistoryImportReaderTests
    {
        // An EvlaVia 2023 configuration file: a completed shipment of two orders (the parent written second), and a
        // failed one. Tables the old file lacks (here every table but four) are skipped.
        private static string NewHistoryFile()
        {
            string path = Path.Combine(Path.GetTempPath(), "evlavia-history-" + Guid.NewGuid().ToString("N") + ".db3");
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (var command = new SQLiteCommand(@"
CREATE TABLE ShipRequest (Id INTEGER PRIMARY KEY, CreatedDate TEXT, Carrier TEXT, Status TEXT, IsVoid INTEGER, SLCShipmentInformationId INTEGER);
CREATE TABLE [Order] (Id INTEGER PRIMARY KEY, ShipRequest_Id INTEGER, OrderId TEXT, IsParent INTEGER);
CREATE TABLE OrderDetail (Id INTEGER PRIMARY KEY, Order_Id INTEGER, ItemNumber TEXT);
CREATE TABLE ShipmentInformation (Id INTEGER PRIMARY KEY, ShipRequest_Id INTEGER, TrackingNumber TEXT);
INSERT INTO ShipRequest VALUES (1, '2023-05-01', 'UPS', 'Completed', 0, NULL), (2, '2023-05-02', 'UPS', 'Failed', 0, NULL);
INSERT INTO [Order] VALUES (10, 1, 'SO-2', 0), (11, 1, 'SO-1', 1), (12, 2, 'SO-9', 1);
INSERT INTO OrderDetail VALUES (100, 11, 'WIDGET'), (101, 12, 'GADGET');
INSERT INTO ShipmentInformation VALUES (50, 1, ''), (51, 1, '1Z999'), (52, 2, '1Z000');", connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            return path;
        }

        [Fact]
        public void HistoryImportReadsOnlyCompletedShipmentsWithTheirOrders()
        {
            string path = NewHistoryFile();
            using (var reader = new SQLiteHistoryReader(path))
            {
                Assert.Equal(new long[] { 1 }, reader.GetShipRequests().Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToInt64(r["Id"])));
                Assert.Equal(1, reader.CountNotCompleted());
                Assert.Equal("SO-1", reader.GetOrderKeys().Rows[0]["OrderId"]);
                Assert.Equal("1Z999", reader.GetTrackingNumbers()[1]);
                Assert.False(reader.GetTrackingNumbers().ContainsKey(2));

                var orders = HistoryTableMap.ChildTables.Single(m => m.Source == "Order");
                var details = HistoryTableMap.ChildTables.Single(m => m.Source == "OrderDetail");
                Assert.Equal(2, reader.CountImportRows(orders));
                Assert.Equal(1, reader.CountImportRows(details));
                Assert.False(reader.HasTable("Parcel"));

                var batch = reader.LoadBatch(new[] { 1L }.ToList());
                Assert.Equal(2, batch["Order"].Rows.Count);
                Assert.Equal("WIDGET", batch["OrderDetail"].Rows.Cast<System.Data.DataRow>().Single()["ItemNumber"]);
                Assert.False(batch.ContainsKey("Parcel"));
            }
        }
    }
}
