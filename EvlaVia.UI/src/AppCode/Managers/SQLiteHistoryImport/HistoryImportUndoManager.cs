using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>The logged history-import runs of EvlaViaCentralDB (dbo.SLHistoryImport).</summary>
    public class HistoryImportUndoManager
    {
        private readonly string connectionString;

        public HistoryImportUndoManager(string connectionString)
        {
            this.connectionString = connectionString;
        }

        /// <summary>Every run of every PC, the latest first.</summary>
        public List<HistoryImportRun> GetHistory()
        {
            var runs = new List<HistoryImportRun>();
            using (var conn = new SqlConnection(connectionString))
            using (var cmd = new SqlCommand(@"SELECT Id, AID, PCId, PCName, TriggeredBy, SourceFile, StartedAt, CompletedAt, Status,
ShipRequestCount, SLCFixedCount, ConflictCount, NotCompletedCount, Error FROM dbo.SLHistoryImport ORDER BY Id DESC", conn))
            {
                conn.Open();
                using (var reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        runs.Add(new HistoryImportRun
                        {
                            Id = reader.GetInt64(0),
                            AID = reader.IsDBNull(1) ? null : reader.GetString(1),
                            PCId = reader.IsDBNull(2) ? (int?)null : reader.GetInt32(2),
                            PCName = reader.IsDBNull(3) ? null : reader.GetString(3),
                            TriggeredBy = reader.IsDBNull(4) ? null : reader.GetString(4),
                            SourceFile = reader.IsDBNull(5) ? null : reader.GetString(5),
                            StartedAt = reader.GetDateTime(6),
                            CompletedAt = reader.IsDBNull(7) ? (DateTime?)null : reader.GetDateTime(7),
                            Status = reader.GetString(8),
                            ShipRequestCount = reader.GetInt32(9),
                            SLCFixedCount = reader.GetInt32(10),
                            ConflictCount = reader.GetInt32(11),
                            NotCompletedCount = reader.GetInt32(12),
                            Error = reader.IsDBNull(13) ? null : reader.GetString(13)
                        });
                    }
                }
            }
            return runs;
        }
    }
}
