using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>
    /// Reads the old shipment history from an EvlaVia 2023 SQLite file (EvlaVia_Config.db3, read only): the completed
    /// ShipRequests, their parent order ids and tracking numbers, and the rows of the tables below them.
    /// </summary>
    public sealed class SQLiteHistoryReader : IDisposable
    {
        private static readonly string Completed = ShipmentStatus.Completed.ToString();

        private readonly SQLiteConnection connection;

        public SQLiteHistoryReader(string filePath)
        {
            if (!File.Exists(filePath))
                throw new FileNotFoundException("The SQLite history file was not found.", filePath);

            connection = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = filePath, ReadOnly = true }.ToString());
            connection.Open();
        }

        /// <summary>Where an installed EvlaVia 2023 keeps its local database, in the order they are searched.</summary>
        public static List<string> DefaultSourceFiles()
        {
            return new List<string> { SQLitePath.Config, SQLitePath.TempConfig };
        }

        /// <summary>The first default source file that exists, or null.</summary>
        public static string FindDefaultSourceFile()
        {
            return DefaultSourceFiles().FirstOrDefault(File.Exists);
        }

        /// <summary>SHA-256 of the file's bytes, as hex.</summary>
        public static string ComputeHash(string filePath)
        {
            using (var sha = SHA256.Create())
            using (var stream = File.OpenRead(filePath))
            {
                return string.Concat(sha.ComputeHash(stream).Select(b => b.ToString("x2")));
            }
        }

        public bool HasTable(string table)
        {
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE", connection))
            {
                cmd.Parameters.AddWithValue("@name", table);
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>The completed ShipRequests, lowest Id first.</summary>
        public DataTable GetShipRequests()
        {
            return Query("SELECT * FROM [ShipRequest] WHERE Status = @completed ORDER BY Id");
        }

        public int CountNotCompleted()
        {
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM [ShipRequest] WHERE Status IS NULL OR Status <> @completed", connection))
            {
                cmd.Parameters.AddWithValue("@completed", Completed);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>ShipRequest_Id and OrderId of the completed ShipRequests' orders, the parent order first.</summary>
        public DataTable GetOrderKeys()
        {
            return Query("SELECT o.ShipRequest_Id, o.OrderId FROM [Order] o " +
                         "WHERE o.ShipRequest_Id IN (SELECT Id FROM [ShipRequest] WHERE Status = @completed) " +
                         "ORDER BY o.ShipRequest_Id, o.IsParent DESC, o.Id");
        }

        /// <summary>The first tracking number of each completed ShipRequest's shipment information.</summary>
        public Dictionary<long, string> GetTrackingNumbers()
        {
            var result = new Dictionary<long, string>();
            if (!HasTable("ShipmentInformation"))
                return result;

            DataTable table = Query("SELECT s.ShipRequest_Id, s.TrackingNumber FROM [ShipmentInformation] s " +
                                    "WHERE s.TrackingNumber IS NOT NULL AND s.TrackingNumber <> '' " +
                                    "AND s.ShipRequest_Id IN (SELECT Id FROM [ShipRequest] WHERE Status = @completed) ORDER BY s.Id");
            foreach (DataRow row in table.Rows)
            {
                long shipRequestId = Convert.ToInt64(row["ShipRequest_Id"]);
                if (!result.ContainsKey(shipRequestId))
                    result.Add(shipRequestId, Convert.ToString(row["TrackingNumber"]));
            }
            return result;
        }

        /// <summary>The rows of a mapped table that belong to completed ShipRequests.</summary>
        public int CountImportRows(HistoryTableMap map)
        {
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM [" + map.Source + "] t WHERE " + CompletedParentCondition(map), connection))
            {
                cmd.Parameters.AddWithValue("@completed", Completed);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// The given ShipRequests and the rows of every mapped table below them, by SQLite table name. Tables the file
        /// does not have are left out.
        /// </summary>
        public Dictionary<string, DataTable> LoadBatch(List<long> shipRequestIds)
        {
            var idParameters = shipRequestIds.Select((id, i) => new SQLiteParameter("@id" + i, id)).ToArray();
            string ids = string.Join(",", idParameters.Select(p => p.ParameterName));
            var data = new Dictionary<string, DataTable>(StringComparer.OrdinalIgnoreCase)
            {
                { "ShipRequest", Query("SELECT * FROM [ShipRequest] WHERE Id IN (" + ids + ") ORDER BY Id", idParameters) }
            };

            foreach (HistoryTableMap map in HistoryTableMap.ChildTables.Where(m => HasTable(m.Source)))
            {
                string condition = map.Parent == SlcDependence.Order
                    ? "t.Order_Id IN (SELECT Id FROM [Order] WHERE ShipRequest_Id IN (" + ids + "))"
                    : "t.ShipRequest_Id IN (" + ids + ")";
                data[map.Source] = Query("SELECT t.* FROM [" + map.Source + "] t WHERE " + condition + " ORDER BY t.Id", idParameters);
            }
            return data;
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        private static string CompletedParentCondition(HistoryTableMap map)
        {
            const string completedIds = "(SELECT Id FROM [ShipRequest] WHERE Status = @completed)";
            return map.Parent == SlcDependence.Order
                ? "t.Order_Id IN (SELECT Id FROM [Order] WHERE ShipRequest_Id IN " + completedIds + ")"
                : "t.ShipRequest_Id IN " + completedIds;
        }

        private DataTable Query(string sql, params SQLiteParameter[] parameters)
        {
            using (var cmd = new SQLiteCommand(sql, connection))
            using (var adapter = new SQLiteDataAdapter(cmd))
            {
                cmd.Parameters.AddWithValue("@completed", Completed);
                foreach (SQLiteParameter parameter in parameters)
                    cmd.Parameters.Add(parameter.Clone());
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }
    }
}
