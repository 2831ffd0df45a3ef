/*
 * Builds a dry-run report of how SQLite ShipRequests would map onto SLC shipment headers stored in
 * the central SQL Server database for the current station, without importing any rows. Analyze
 * first ensures the staging schema exists. It then reads ship requests, order keys and tracking
 * numbers through the SQLite reader, and loads this station's headers, the already-imported ids
 * and the header ids already linked to central ShipRequests. Each row that was not imported
 * earlier goes through Match, and a later pass turns rows that share a header into conflicts.
 * Table counts, warnings and totals are filled in last, and progress flows through Report, which
 * caps the percent and tags each message with the Preview phase.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>
    /// Preview pass: reads the SQLite file, matches every ShipRequest to its
    /// SLC header, and reports what would not match. Only the staging schema
    /// in EvlaViaCentralDB is created; nothing is imported here.
    /// </summary>
    public class HistoryImportAnalyzer
    {
        /// <summary>One SLCShipmentInformation header for this station.</summary>
        private class SlcHeader
        {
            /// <summary>
            /// Header primary key; headersById is keyed on it, so two headers with the same Id
            /// would make that ToDictionary throw.
            /// </summary>
            public long Id;
            /// <summary>
            /// Holds 0 when the column is NULL, so such headers all fall into key group 0 in
            /// headersByKey.
            /// </summary>
            public long ShipRequestId;
            public string ParentOrderId;
            public string TrackingNumber;
        }

        /// <summary>
        /// Supplies the SQLite path, connection string, station id AID, SourceHash and the progress
        /// sink used by every method here.
        /// </summary>
        private readonly HistoryImportContext context;

        public HistoryImportAnalyzer(HistoryImportContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Runs the full preview pass and returns the result. Creates the
        /// staging schema if it does not exist yet.
        /// </summary>
        public HistoryPreviewResult Analyze(BackgroundWorker worker)
        {
            HistoryPreviewResult result = new HistoryPreviewResult();

            Report(worker, 2, "Preparing EvlaViaCentralDB");
            // This uses its own connection string rather than sqlConn, and it runs before any
            // read, so even a preview can create the staging objects.
            HistoryImportSchema.EnsureCreated(context.SqlConnectionString);

            using (SQLiteHistoryReader sqlite = new SQLiteHistoryReader(context.SQLiteFilePath))
            using (SqlConnection sqlConn = new SqlConnection(context.SqlConnectionString))
            {
                // This single open connection is reused in turn by LoadHeaders,
                // LoadAlreadyImported and LoadClaimedHeaders; each data reader is disposed before
                // the next command runs.
                sqlConn.Open();

                // ---------------------------------------------------- source
                Report(worker, 10, "Reading completed SQLite ShipRequests");
                DataTable shipRequests = sqlite.GetShipRequests();
                DataTable orderKeys = sqlite.GetOrderKeys();
                Dictionary<long, string> trackingNumbers = sqlite.GetTrackingNumbers();

                // Rows with a NULL ShipRequest_Id are dropped; each list keeps DataTable row
                // order, so its first row is the one that supplies ParentOrderId below.
                Dictionary<long, List<DataRow>> orderKeysByShipRequest =
                    orderKeys.Rows.Cast<DataRow>()
                        .Where(r => r["ShipRequest_Id"] != DBNull.Value)
                        .GroupBy(r => Convert.ToInt64(r["ShipRequest_Id"]))
                        .ToDictionary(g => g.Key, g => g.ToList());

                // --------------------------------------------------- central
                Report(worker, 30, "Reading SLC headers for station " + context.AID);
                List<SlcHeader> headers = LoadHeaders(sqlConn);
                Dictionary<long, SlcHeader> headersById = headers.ToDictionary(h => h.Id);
                // Groups headers by their ShipRequest_Id; these groups are the candidate lists for
                // key matching when a SQLite row has no usable linked header id.
                Dictionary<long, List<SlcHeader>> headersByKey =
                    headers.GroupBy(h => h.ShipRequestId).ToDictionary(g => g.Key, g => g.ToList());

                Report(worker, 45, "Reading previous imports");
                // Contains SQLite ShipRequest ids already imported for this station and
                // SourceHash; those rows skip Match entirely.
                HashSet<long> alreadyImported = LoadAlreadyImported(sqlConn);
                // Contains every header id referenced by any central ShipRequest, with no station
                // filter, so a header counts as taken whichever station's ShipRequest links it.
                HashSet<long> claimedHeaders = LoadClaimedHeaders(sqlConn);

                // ----------------------------------------------------- match
                Report(worker, 55, "Matching ShipRequests to SLC headers");
                int total = shipRequests.Rows.Count;
                int processed = 0;

                foreach (DataRow sr in shipRequests.Rows)
                {
                    processed++;
                    long sqliteId = Convert.ToInt64(sr["Id"]);

                    List<DataRow> orderKeyRows;
                    orderKeysByShipRequest.TryGetValue(sqliteId, out orderKeyRows);
                    // Is null when the ShipRequest has no order keys; Match compares it as an
                    // empty string.
                    string parentOrderId = orderKeyRows != null && orderKeyRows.Count > 0
                        ? Convert.ToString(orderKeyRows[0]["OrderId"])
                        : null;

                    HistoryPreviewRow row = new HistoryPreviewRow
                    {
                        SQLiteShipRequestId = sqliteId,
                        CreatedDate = AsDate(sr, "CreatedDate"),
                        Carrier = AsString(sr, "Carrier"),
                        Status = AsString(sr, "Status"),
                        IsVoid = AsBool(sr, "IsVoid"),
                        ParentOrderId = parentOrderId,
                        OrderCount = orderKeyRows == null ? 0 : orderKeyRows.Count
                    };

                    string tracking;
                    // SQLite tracking wins; Match fills TrackingNumber from the header only when
                    // this leaves it null or empty.
                    if (trackingNumbers.TryGetValue(sqliteId, out tracking))
                    {
                        row.TrackingNumber = tracking;
                    }

                    // Already-imported rows never get an SLC id, so they cannot take part in the
                    // duplicate-header pass below.
                    if (alreadyImported.Contains(sqliteId))
                    {
                        row.MatchStatus = HistoryMatchStatus.AlreadyImported;
                        row.Note = "Imported by an earlier run";
                    }
                    else
                    {
                        Match(row, sr, headersById, headersByKey, claimedHeaders);
                    }

                    result.Rows.Add(row);

                    // Progress covers 55 to 85 across the loop, for example 1,000 of 4,000 rows
                    // gives 55 + (int)(30.0 * 1000 / 4000) = 62; Math.Max keeps the divisor at
                    // least 1.
                    if (processed % 500 == 0)
                    {
                        Report(worker, 55 + (int)(30.0 * processed / Math.Max(1, total)),
                               string.Format("Matched {0:N0} / {1:N0}", processed, total));
                    }
                }

                // Flag any SLC header claimed by more than one SQLite row.
                foreach (IGrouping<long, HistoryPreviewRow> group in result.Rows
                    .Where(r => (r.MatchStatus == HistoryMatchStatus.MatchedById
                                || r.MatchStatus == HistoryMatchStatus.MatchedByKey)
                                && r.SLCShipmentInformationId.HasValue)
                    .GroupBy(r => r.SLCShipmentInformationId.Value)
                    .Where(g => g.Count() > 1))
                {
                    // Every row in a group of two or more is demoted, including the first, and
                    // each keeps its SLC id so the note names the header; for example, rows 10 and
                    // 11 both matching header 7 each get "SLC header #7 matches 2 SQLite
                    // ShipRequests". Rows that Match already marked as Conflict are outside this
                    // grouping.
                    foreach (HistoryPreviewRow conflict in group)
                    {
                        conflict.MatchStatus = HistoryMatchStatus.Conflict;
                        conflict.Note = string.Format(
                            "SLC header #{0} matches {1} SQLite ShipRequests",
                            group.Key, group.Count());
                    }
                }

                // --------------------------------------------------- totals
                Report(worker, 90, "Counting rows per table");

                // Comes from the reader itself and not from result.Rows, so the rows it counts
                // never appear in the preview grid.
                result.NotCompleted = sqlite.CountNotCompleted();
                if (result.NotCompleted > 0)
                {
                    result.Warnings.Add(string.Format(
                        "{0:N0} SQLite ShipRequests are not Completed and will not be imported.",
                        result.NotCompleted));
                }

                // SourceRows here is the number of rows in the shipRequests table read above, not
                // a separate count.
                result.TableCounts.Add(new HistoryTableCount
                {
                    SourceTable = "ShipRequest",
                    TargetTable = "ShipRequest (Status = Completed only)",
                    SourceRows = total
                });

                // A child table that is missing from the SQLite file adds a warning and gets no
                // count entry.
                foreach (HistoryTableMap map in HistoryTableMap.ChildTables)
                {
                    if (!sqlite.HasTable(map.Source))
                    {
                        result.Warnings.Add("SQLite table " + map.Source + " does not exist and will be skipped.");
                        continue;
                    }

                    result.TableCounts.Add(new HistoryTableCount
                    {
                        SourceTable = map.Source,
                        TargetTable = map.TargetDescription,
                        SourceRows = sqlite.CountImportRows(map)
                    });
                }

                // ToImport includes NoHeader and Conflict rows, because it only subtracts the
                // already-imported rows; SLCToFix counts only rows still matched after the
                // conflict pass.
                result.AlreadyImported = result.Rows.Count(r => r.MatchStatus == HistoryMatchStatus.AlreadyImported);
                result.ToImport = result.Rows.Count - result.AlreadyImported;
                result.SLCToFix = result.Rows.Count(r => r.MatchStatus == HistoryMatchStatus.MatchedById
                                                      || r.MatchStatus == HistoryMatchStatus.MatchedByKey);
                result.NoHeader = result.Rows.Count(r => r.MatchStatus == HistoryMatchStatus.NoHeader);
                result.Conflicts = result.Rows.Count(r => r.MatchStatus == HistoryMatchStatus.Conflict);

                // The warning is only advisory; the header lookup has already run with this AID
                // value.
                if (string.IsNullOrWhiteSpace(context.AID) || context.AID == "~")
                {
                    result.Warnings.Add("This PC's Station ID (AID) is '" + context.AID +
                        "'. Test-key stations share this value, so header matching may be unreliable.");
                }
            }

            // Reported after the using block, so both connections are already disposed when 100%
            // is shown.
            Report(worker, 100, "Preview ready");
            return result;
        }

        /// <summary>
        /// Resolves a single ShipRequest to an SLC header, either through the
        /// header id it already links to or through its ShipRequest_Id and
        /// parent order id.
        /// </summary>
        private void Match(
            HistoryPreviewRow row,
            DataRow sr,
            Dictionary<long, SlcHeader> headersById,
            Dictionary<long, List<SlcHeader>> headersByKey,
            HashSet<long> claimedHeaders)
        {
            // A linked id counts only when the column exists, is not NULL and is above 0; a zero
            // or negative value falls through to key matching.
            long? linkedHeaderId = null;
            if (sr.Table.Columns.Contains("SLCShipmentInformationId")
                && sr["SLCShipmentInformationId"] != DBNull.Value)
            {
                long candidate = Convert.ToInt64(sr["SLCShipmentInformationId"]);
                if (candidate > 0)
                {
                    linkedHeaderId = candidate;
                }
            }

            if (linkedHeaderId.HasValue)
            {
                SlcHeader linked;
                // The linked id is not among this station's headers, so the row is a Conflict that
                // still records the id for display.
                if (!headersById.TryGetValue(linkedHeaderId.Value, out linked))
                {
                    row.MatchStatus = HistoryMatchStatus.Conflict;
                    row.SLCShipmentInformationId = linkedHeaderId;
                    row.Note = string.Format(
                        "Linked SLC header #{0} not found for station {1}",
                        linkedHeaderId, context.AID);
                    return;
                }

                // The linked header must point back to the same SQLite id, otherwise the link is
                // treated as inconsistent.
                if (linked.ShipRequestId != row.SQLiteShipRequestId)
                {
                    row.MatchStatus = HistoryMatchStatus.Conflict;
                    row.SLCShipmentInformationId = linked.Id;
                    row.Note = string.Format(
                        "SLC header #{0} has ShipRequest_Id {1}, expected {2}",
                        linked.Id, linked.ShipRequestId, row.SQLiteShipRequestId);
                    return;
                }

                if (claimedHeaders.Contains(linked.Id))
                {
                    row.MatchStatus = HistoryMatchStatus.Conflict;
                    row.SLCShipmentInformationId = linked.Id;
                    row.Note = string.Format(
                        "SLC header #{0} is already linked to a EvlaViaCentralDB ShipRequest",
                        linked.Id);
                    return;
                }

                // Linked path succeeded; header tracking is used only as a fallback.
                row.MatchStatus = HistoryMatchStatus.MatchedById;
                row.SLCShipmentInformationId = linked.Id;
                if (string.IsNullOrEmpty(row.TrackingNumber))
                {
                    row.TrackingNumber = linked.TrackingNumber;
                }
                return;
            }

            // Key path: candidates are this station's headers whose ShipRequest_Id equals the
            // SQLite id.
            List<SlcHeader> candidates;
            if (!headersByKey.TryGetValue(row.SQLiteShipRequestId, out candidates))
            {
                // No candidate with this id, so the status is NoHeader with no note.
                row.MatchStatus = HistoryMatchStatus.NoHeader;
                return;
            }

            // ParentOrderId is compared as a string, so "098" and "98" are
            // different. A header is considered already taken as soon as
            // claimedHeaders holds its Id.
            List<SlcHeader> matches = candidates
                .Where(c => string.Equals((c.ParentOrderId ?? string.Empty).Trim(),
                                          (row.ParentOrderId ?? string.Empty).Trim(),
                                          StringComparison.OrdinalIgnoreCase))
                .Where(c => !claimedHeaders.Contains(c.Id))
                .ToList();

            // Trim and case are ignored, so " A12 " matches "a12", and null on both sides matches
            // as empty.
            if (matches.Count == 0)
            {
                row.MatchStatus = HistoryMatchStatus.NoHeader;

                // Distinguish "no header at all" from "header exists, but
                // already taken".
                if (candidates.Any(c => claimedHeaders.Contains(c.Id)))
                {
                    row.Note = "Only header(s) already linked to a 2026 ShipRequest were found";
                }
                return;
            }

            // Two or more unclaimed candidates share the order id; no SLC id is set, so the
            // post-loop duplicate pass never regroups this row.
            if (matches.Count > 1)
            {
                row.MatchStatus = HistoryMatchStatus.Conflict;
                row.Note = string.Format(
                    "{0} SLC headers match ({1})", matches.Count,
                    string.Join(", ", matches.Select(m => "#" + m.Id)));
                return;
            }

            // Exactly one unclaimed candidate matched, so it is taken.
            row.MatchStatus = HistoryMatchStatus.MatchedByKey;
            row.SLCShipmentInformationId = matches[0].Id;
            if (string.IsNullOrEmpty(row.TrackingNumber))
            {
                row.TrackingNumber = matches[0].TrackingNumber;
            }
        }

        /// <summary>
        /// Reads every header for the station in one pass; a NULL ShipRequest_Id becomes 0 and NULL
        /// strings stay null.
        /// </summary>
        private List<SlcHeader> LoadHeaders(SqlConnection conn)
        {
            List<SlcHeader> result = new List<SlcHeader>();

            const string sql = @"SELECT Id, ShipRequest_Id, ParentOrderId, TrackingNumber
                                 FROM dbo.SLCShipmentInformation WITH (NOLOCK)
                                 WHERE StationId = @aid";

            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                // Given in seconds; it allows ten minutes for a station with many headers.
                cmd.CommandTimeout = 600;
                // A null AID is sent as an empty string, so the parameter always carries a value.
                cmd.Parameters.AddWithValue("@aid", context.AID ?? string.Empty);

                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(new SlcHeader
                        {
                            Id = Convert.ToInt64(reader.GetValue(0)),
                            ShipRequestId = reader.IsDBNull(1) ? 0 : Convert.ToInt64(reader.GetValue(1)),
                            ParentOrderId = reader.IsDBNull(2) ? null : reader.GetValue(2).ToString(),
                            TrackingNumber = reader.IsDBNull(3) ? null : reader.GetValue(3).ToString()
                        });
                    }
                }
            }

            return result;
        }

        private HashSet<long> LoadAlreadyImported(SqlConnection conn)
        {
            // Delegates to HistoryImportManager, keyed on the context's AID and SourceHash.
            return HistoryImportManager.LoadAlreadyImported(conn, null, context.AID, context.SourceHash, null);
        }

        /// <summary>
        /// Only positive, non-NULL ids are collected, which matches the candidate &gt; 0 rule that
        /// Match applies to linked ids.
        /// </summary>
        private HashSet<long> LoadClaimedHeaders(SqlConnection conn)
        {
            HashSet<long> result = new HashSet<long>();

            const string sql = @"SELECT SLCShipmentInformationId
                                 FROM dbo.ShipRequest WITH (NOLOCK)
                                 WHERE SLCShipmentInformationId IS NOT NULL
                                   AND SLCShipmentInformationId > 0";

            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                cmd.CommandTimeout = 600;
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(Convert.ToInt64(reader.GetValue(0)));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only the upper bound is capped; callers here pass 2 to 100, and the loop formula stays
        /// at or below 85.
        /// </summary>
        private void Report(BackgroundWorker worker, int percent, string message)
        {
            context.Report(worker, Math.Min(100, percent), new HistoryImportProgress
            {
                Phase = "Preview",
                Message = message
            });
        }

        /// <summary>
        /// A missing column or DBNull gives null instead of throwing, so SQLite files without a
        /// column still load.
        /// </summary>
        private static string AsString(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
            {
                return null;
            }
            return row[column].ToString();
        }

        /// <summary>
        /// A bool is returned as is; numeric text is true when nonzero, so "1" and "-1" give true;
        /// otherwise only "true", in any case, is true, so "yes" gives false.
        /// </summary>
        private static bool AsBool(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
            {
                return false;
            }

            object value = row[column];
            if (value is bool)
            {
                return (bool)value;
            }

            long numeric;
            if (long.TryParse(value.ToString(), out numeric))
            {
                return numeric != 0;
            }

            return string.Equals(value.ToString(), "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A DateTime is returned directly; other values are parsed from their text with the
        /// current culture, and unparsable text yields null rather than an exception.
        /// </summary>
        private static DateTime? AsDate(DataRow row, string column)
        {
            if (!row.Table.Columns.Contains(column) || row[column] == DBNull.Value)
            {
                return null;
            }

            object value = row[column];
            if (value is DateTime)
            {
                return (DateTime)value;
            }

            DateTime parsed;
            return DateTime.TryParse(value.ToString(), out parsed) ? (DateTime?)parsed : null;
        }
    }
}
