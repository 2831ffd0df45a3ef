/*
 * Copies completed jobs from one station's SQLite file into the central SQL Server database,
 * inserting every row under a fresh identity id and journalling each insert against its source
 * ShipRequest id. Run takes a session-wide application lock, marks this PC's dead runs as failed,
 * loads destination table metadata, writes a Running import record, and then imports the preview's
 * importable jobs in fixed-size batches. Each batch is one transaction covering the ShipRequest,
 * its Order, OrderDetail and Customer rows, the mapped child tables, an optional relink of a
 * matched SLC header, and the journal rows. Per-table counts stay in a batch buffer until the
 * commit and are then merged, so rolled-back work never shows up in the totals. Progress goes out
 * through the context at most every ProgressIntervalMs, and the run record is updated after every
 * batch and finalised at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Text;
using EvlaVia.Helpers;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>
    /// Copies the SQLite data of one station into EvlaViaCentralDB, table by table.
    ///
    /// Imported rows are never copied with their source ids: every imported row gets a NEW
    /// identity id, and child/FK columns are set to the new parent ids. A journal row links
    /// every inserted row to its SourceShipRequestId. For matched jobs the existing SLC header
    /// (and its child tables) is only UPDATED to point at the new ShipRequest; it is never
    /// created.
    /// </summary>
    public class HistoryImportManager
    {
        /// <summary>Progress is reported at least this often (ms).</summary>
        private const int ProgressIntervalMs = 100;

        // progress scale: 0-2 load, 2-98 import (one step per record), 100 finish
        private const int StartPercent = 2;
        /// <summary>
        /// Import progress fills 2..98 in proportion to processed records: with 200 jobs, 50
        /// processed gives 2 + 96*50/200 = 26.
        /// </summary>
        private const int ImportPercentEnd = 98;

        // ---- states ---------------------------------------------------------------------------
        private readonly HistoryImportContext context;
        /// <summary>
        /// Totals for the whole run, case-insensitive by table name; MergeBatchCounts adds to them,
        /// and Run copies them into the summary and CountsJson serialises them.
        /// </summary>
        private readonly Dictionary<string, HistoryTableCount> counts =
            new Dictionary<string, HistoryTableCount>(StringComparer.OrdinalIgnoreCase);
        // counts of the batch currently being imported; merged into counts only once the batch
        // has committed, and discarded when it rolls back
        private readonly Dictionary<string, HistoryTableCount> batchCounts =
            new Dictionary<string, HistoryTableCount>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Set by Run and read by Report, Log and the cancellation check; it may be null, in which
        /// case cancellation is never seen.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Destination table metadata keyed by table name, filled by LoadTargetTables; InsertRow,
        /// RelinkHeader and the child-table loop all rely on it, so it must be loaded before any
        /// batch.
        /// </summary>
        private Dictionary<string, SqlTableMeta> tables;
        /// <summary>
        /// Run-wide counter passed by reference to SqlValueConverter.Convert; Run copies it into
        /// summary.TruncatedValues.
        /// </summary>
        private int truncated;
        /// <summary>
        /// Id of this run's SLHistoryImport row, set by CreateImportRecord; every journal row and
        /// every relink journal entry carries it, so it must be set before the first batch.
        /// </summary>
        private long currentImportId;

        public HistoryImportManager(HistoryImportContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Returns a summary whose Status is Completed, Cancelled or Failed. A failure inside a
        /// batch is caught and recorded instead of thrown, but a refused lock or a missing table
        /// throws out of Run.
        /// </summary>
        public HistoryImportSummary Run(HistoryPreviewResult preview, BackgroundWorker backgroundWorker)
        {
            worker = backgroundWorker;
            var watch = Stopwatch.StartNew();
            var summary = new HistoryImportSummary
            {
                Status = "Running",
                NotCompleted = preview.NotCompleted,
            };

            // Runs before the connection below is opened, so it happens even when the lock is then
            // refused.
            HistoryImportSchema.EnsureCreated(context.SqlConnectionString);

            // only jobs not yet imported, lowest SQLite Id first: new ids are assigned in
            // source order
            var importable = preview.Rows
                .Where(r => r.MatchStatus != HistoryMatchStatus.AlreadyImported)
                .OrderBy(r => r.SQLiteShipRequestId)
                .ToList();
            // Jobs the preview already saw as imported, e.g. 120 preview rows with 20
            // AlreadyImported gives 100 importable and Skipped = 20.
            summary.Skipped = preview.Rows.Count - importable.Count;
            // Skipped may grow further while importing: jobs another run imported since the
            // preview are skipped and not reported as failures

            using (var conn = new SqlConnection(context.SqlConnectionString))
            {
                conn.Open();
                // Taken before anything is written; if another import holds the lock this throws
                // and no run record is created.
                AcquireImportLock(conn);
                try
                {
                    // Safe only while the lock is held: no other import can be running, so any
                    // Running row for this PC belongs to a run that died.
                    MarkInterruptedRuns(conn);

                    // Throws when a required table is missing, before the run record exists.
                    LoadTargetTables(conn);

                    summary.ImportId = CreateImportRecord(conn);

                    // Progress state is reset here, just before the first report, so
                    // ReportRecordProgress starts from zero for this run.
                    progressWatch = watch;
                    progressTotal = importable.Count;
                    processed = 0;

                    Report(StartPercent, "Import", $"{importable.Count:N0} completed ShipRequests to import", 0, importable.Count);

                    try
                    {
                        using (var reader = new SQLiteHistoryReader(context.SQLiteFilePath))
                        {
                            // Math.Max guards against a BatchSize of 0 or less, which would make
                            // Batches loop forever without advancing. Example: 25 jobs with size
                            // 10 give batches of 10, 10 and 5.
                            foreach (var batch in Batches(importable, Math.Max(1, context.BatchSize)))
                            {
                                // Cancellation is checked only between batches, so a batch that
                                // has started always either commits or rolls back as a whole.
                                if (worker != null && worker.CancellationPending)
                                {
                                    summary.Status = "Cancelled";
                                    Log($"Cancelled by user after {summary.ShipRequestsImported:N0} ShipRequests.");
                                    break;
                                }

                                // A throw here ends the loop; batches committed earlier stay in
                                // the database, and only the failing batch is rolled back.
                                ImportBatch(conn, reader, summary, batch);
                                // persisted per batch so a crashed run still shows how far it got
                                UpdateImportProgress(conn, summary);
                                // Forced so the bar moves after every commit even when the last
                                // report was under ProgressIntervalMs ago.
                                ReportRecordProgress(force: true);
                            }
                        }

                        // Leaves Cancelled in place; only a run that went through every batch
                        // becomes Completed.
                        if (summary.Status == "Running") summary.Status = "Completed";
                    }
                    catch (Exception ex)
                    {
                        summary.Status = "Failed";
                        summary.Error = ex.Message;
                        Log("ERROR: " + ex.Message);
                        LogHelper.LogMessage("SQLite History Import failed: " + ex.Message + Environment.NewLine + ex.StackTrace, "", "Run");
                    }

                    // Counts hold only batches that committed, because a rolled-back batch clears
                    // its buffer before the rethrow.
                    summary.TruncatedValues = truncated;
                    summary.TableCounts = counts.Values.ToList();
                    summary.Duration = watch.Elapsed;

                    // FinishImportRecord swallows its own errors, so the finally below still
                    // releases the lock.
                    FinishImportRecord(conn, summary);
                }
                finally
                {
                    ReleaseImportLock(conn);
                }
            }

            // Sent after the lock is released and the connection is closed.
            Report(ProgressIntervalMs, "Done", "Import " + summary.Status.ToLowerInvariant() + ".", 0, 0);
            return summary;
        }

        /// <summary>Defensive startup check: has this PC already been imported?</summary>
        public static bool IsDoneForPC(string connectionString, int pcId)
        {
            // Builds a quoted IN list from the HistoryImportStatus.Done values; the PC id is
            // passed as a parameter.
            var statuses = string.Join(",", HistoryImportStatus.Done.Select(s => $"'{s}'"));

            using (var conn = new SqlConnection(connectionString))
            {
                conn.Open();
                var count = Convert.ToInt32(Scalar(conn, null,
                    "SELECT COUNT(*) FROM dbo.SLHistoryImport WHERE PCId = @pc AND Status IN (" + statuses + ")",
                    new SqlParameter("@pc", pcId)));
                // True as soon as one run record of this PC carries any Done status, however old
                // it is.
                return count > 0;
            }
        }

        /// <summary>
        /// Records a skipped/failed attempt (no journal rows — the audit trail only describes
        /// data that actually changed in EvlaViaCentralDB).
        /// </summary>
        public static long RecordOutcome(HistoryImportContext context, string status, string sourceFile, string error)
        {
            // Uses its own connection and neither takes the import lock nor touches the progress
            // state, so it can be called without Run.
            using (var conn = new SqlConnection(context.SqlConnectionString))
            {
                conn.Open();
                // StartedAt and CompletedAt are both set to the same GETDATE() and no SourceHash
                // is stored; the new record id is returned.
                return Convert.ToInt64(Scalar(conn, null,
                    @"
INSERT INTO dbo.SLHistoryImport (AID, PCId, PCName, MachineName, UserId, TriggeredBy, SourceFile, StartedAt, CompletedAt, Status, Error)
VALUES (@aid, @pcId, @pcName, @machine, @user, @trigger, @file, GETDATE(), GETDATE(), @status, @error);
SELECT CAST(SCOPE_IDENTITY() AS bigint);",
                    new SqlParameter("@aid", context.AID ?? string.Empty),
                    new SqlParameter("@pcId", context.PCId),
                    new SqlParameter("@pcName", (object)context.PCName ?? DBNull.Value),
                    new SqlParameter("@machine", Environment.MachineName),
                    new SqlParameter("@user", (object)context.UserId ?? DBNull.Value),
                    new SqlParameter("@trigger", context.TriggeredBy ?? "Manual"),
                    new SqlParameter("@file", (object)sourceFile ?? DBNull.Value),
                    new SqlParameter("@status", status),
                    new SqlParameter("@error", (object)error ?? DBNull.Value)));
            }
        }

        // ==================================================================================
        // lock + runs table
        // ==================================================================================

        /// <summary>
        /// One import at a time — across PCs too. Session-scoped so it is released even if the
        /// connection dies; MarkInterruptedRuns cleans up the SLHistoryImport record afterwards.
        /// </summary>
        private const string ImportLockResource = "SLHistoryImport";

        /// <summary>
        /// LockTimeout 0 means no waiting: a lock already held elsewhere makes sp_getapplock return
        /// a negative code right away. A Session owner keeps the lock outside the batch
        /// transactions, so commits and rollbacks do not release it.
        /// </summary>
        private static void AcquireImportLock(SqlConnection conn)
        {
            using (var cmd = new SqlCommand("sp_getapplock", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.AddWithValue("@Resource", ImportLockResource);
                cmd.Parameters.AddWithValue("@LockMode", "Exclusive");
                cmd.Parameters.AddWithValue("@LockOwner", "Session");
                cmd.Parameters.AddWithValue("@LockTimeout", 0);
                var result = cmd.Parameters.Add("@Result", SqlDbType.Int);
                result.Direction = ParameterDirection.ReturnValue;
                cmd.ExecuteNonQuery();

                // sp_getapplock returns 0 or 1 on success and a negative value on timeout,
                // deadlock or error.
                if ((int)result.Value < 0)
                    throw new InvalidOperationException(
                        "Another SQLite history import is already running (on this or another PC). " +
                        "Wait for it to finish, then run Preview again.");
            }
        }

        /// <summary>
        /// Called from Run's finally, so it must not throw and hide the original exception.
        /// </summary>
        private static void ReleaseImportLock(SqlConnection conn)
        {
            try
            {
                // The Resource and LockOwner values must match AcquireImportLock or a different
                // lock would be released.
                using (var cmd = new SqlCommand("sp_releaseapplock", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@Resource", ImportLockResource);
                    cmd.Parameters.AddWithValue("@LockOwner", "Session");
                    cmd.ExecuteNonQuery();
                }
            }
            catch (SqlException)
            {
                // connection closed — the session lock went with it
            }
        }

        /// <summary>
        /// SourceShipRequestIds already imported for this station. The journal keeps
        /// SourceShipRequestId for every inserted ShipRequest row that was not undone, so a
        /// second run must not import an SQLite job twice. Matching is by AID OR by
        /// source-file hash. When ids is given, only those ids are looked up.
        /// </summary>
        public static HashSet<long> LoadAlreadyImported(
            SqlConnection conn, SqlTransaction tx, string aid, string sourceHash, IList<long> ids)
        {
            // Matches runs by station AID, or by source-file hash when a hash is given, so the
            // same file imported under another AID is also caught. Undone inserts are excluded,
            // which makes their jobs importable again.
            const string SqlNoIds = @"
SELECT DISTINCT j.SourceShipRequestId
FROM dbo.SLHistoryImportJournal j
JOIN dbo.SLHistoryImport i ON i.Id = j.Import_Id
WHERE j.TableName = 'ShipRequest' AND j.Action = 'Inserted' AND j.IsUndone = 0
  AND (i.AID = @aid OR (@hash IS NOT NULL AND i.SourceHash = @hash))";

            var blocks = new List<string> { SqlNoIds };
            // With a null list every imported id of the station is returned; with an empty list
            // the query is skipped and the set is empty.
            if (ids != null)
            {
                if (ids.Count == 0) return new HashSet<long>();
                // The ids are longs, so joining them straight into the IN list gives plain numbers
                // such as IN (12,15,40).
                blocks.Add(" AND j.SourceShipRequestId IN (" + string.Join(",", ids) + ")");
            }

            var result = new HashSet<long>();
            using (var cmd = new SqlCommand(string.Join("\r\n", blocks), conn, tx))
            {
                // Lookups without an id list can scan the whole journal, hence the 600-second
                // timeout.
                cmd.CommandTimeout = 600;
                cmd.Parameters.AddWithValue("@aid", aid ?? string.Empty);
                // An empty hash becomes NULL, which turns the hash branch of the WHERE off and
                // leaves AID as the only match.
                cmd.Parameters.Add("@hash", SqlDbType.VarChar, 64).Value =
                    string.IsNullOrEmpty(sourceHash) ? (object)DBNull.Value : sourceHash;
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        if (!reader.IsDBNull(0)) result.Add(Convert.ToInt64(reader.GetValue(0)));
            }
            return result;
        }

        /// <summary>
        /// Appends to any existing Error text rather than replacing it, and only touches rows of
        /// this PC that are still Running.
        /// </summary>
        private void MarkInterruptedRuns(SqlConnection conn)
        {
            // a previous run of this PC that no longer exists (process killed, machine restarted)
            Execute(conn, null,
                "UPDATE dbo.SLHistoryImport SET Status = @failed, CompletedAt = GETDATE(), Error = ISNULL(Error + ' ', '') + @msg WHERE PCId = @pc AND Status = @running",
                new SqlParameter("@failed", "Failed"),
                new SqlParameter("@msg", "Interrupted: EvlaVia was closed while the import was running."),
                new SqlParameter("@pc", context.PCId),
                new SqlParameter("@running", "Running"));
        }

        // ==================================================================================
        // import
        // ==================================================================================

        private void ImportBatch(SqlConnection conn, SQLiteHistoryReader reader, HistoryImportSummary summary, List<HistoryPreviewRow> batch)
        {
            // The SQLite data for the whole batch is loaded in one go as DataTables keyed by
            // source table name; Children filters these in memory.
            var data = reader.LoadBatch(batch.Select(b => b.SQLiteShipRequestId).ToList());
            var byId = batch.ToDictionary(b => b.SQLiteShipRequestId);
            var journal = NewJournalTable();

            int imported = 0, fixedCount = 0, conflicts = 0;

            int skippedByPriorRun = 0;

            // One transaction per batch: the rows, the header relinks and the journal for every
            // job in the batch commit together or not at all.
            using (var tx = conn.BeginTransaction(IsolationLevel.ReadCommitted))
            {
                try
                {
                    // jobs another run/station already committed: without this, a second run
                    // would import them twice
                    var alreadyImported = LoadAlreadyImported(conn, tx, context.AID, context.SourceHash, byId.Keys.ToList());

                    var shipRequests = data["ShipRequest"];
                    foreach (DataRow row in shipRequests.Rows)
                    {
                        // The SQLite id is kept only as a map key and journal source id; InsertRow
                        // never copies an Id column.
                        var oldId = Convert.ToInt64(row["Id"]);
                        var preview = byId[oldId];

                        // Counted as processed so the progress total still adds up, but not as
                        // imported.
                        if (alreadyImported.Contains(oldId))
                        {
                            skippedByPriorRun++;
                            processed++;
                            ReportRecordProgress();
                            continue;
                        }

                        // SLCShipmentInformationId must never be copied from the SQLite row —
                        // the SQLite Ids are local to its own database file. It is set only on a
                        // verified relink, or left NULL. Overridden columns are not taken from
                        // the source row, so this wins.
                        var srId = InsertRow(conn, tx, "ShipRequest", row, new Dictionary<string, object>
                        {
                            { "SLCShipmentInformationId", DBNull.Value }
                        });
                        // The journal row ties the new central id to the SQLite job id, which
                        // LoadAlreadyImported later reads back.
                        AddJournal(journal, "ShipRequest", "Id", srId, oldId);

                        // the Order layer keeps the FK chain (Order_Id / Customer_Id) intact
                        var orderMap = new Dictionary<long, long>();
                        // orderMap maps each old SQLite Order id to its new central id so the
                        // order's detail and customer rows can be pointed at the new order.
                        foreach (DataRow order in Children(data, "Order", "ShipRequest_Id", oldId))
                        {
                            var newOrderId = InsertRow(conn, tx, "Order", order, new Dictionary<string, object>
                            {
                                { "ShipRequest_Id", srId }
                            });
                            orderMap[Convert.ToInt64(order["Id"])] = newOrderId;
                            AddJournal(journal, "Order", "Id", newOrderId, oldId);
                        }

                        foreach (var kv in orderMap)
                        {
                            // Detail rows get both the new Order_Id and the new ShipRequest_Id,
                            // whatever the source row held.
                            foreach (DataRow detail in Children(data, "OrderDetail", "Order_Id", kv.Key))
                            {
                                var newDetailId = InsertRow(conn, tx, "OrderDetail", detail, new Dictionary<string, object>
                                {
                                    { "Order_Id", kv.Value },
                                    { "ShipRequest_Id", srId }
                                });
                                AddJournal(journal, "OrderDetail", "Id", newDetailId, oldId);
                            }

                            // Customer rows are looked up by the old Order_Id and re-pointed at
                            // the new one.
                            foreach (DataRow customer in Children(data, "Customer", "Order_Id", kv.Key))
                            {
                                InsertRow(conn, tx, "Customer", customer, new Dictionary<string, object>
                                {
                                    { "Order_Id", kv.Value }
                                });
                                // InsertRow's return value is not used here; the journal row is
                                // keyed by Order_Id with the new order id instead.
                                AddJournal(journal, "Customer", "Order_Id", kv.Value, oldId);
                            }
                        }

                        // the SLC header is relinked only when the preview matched a central
                        // SLCShipmentInformation.Id
                        bool headerRelinked = false;
                        // Only MatchedById or MatchedByKey rows that carry a header id reach
                        // RelinkHeader.
                        if (IsMatched(preview))
                        {
                            headerRelinked = RelinkHeader(conn, tx, preview.SLCShipmentInformationId.Value, oldId, srId);

                            if (headerRelinked)
                            {
                                // The new ShipRequest was inserted with a NULL
                                // SLCShipmentInformationId; it gets the header id only after the
                                // relink has succeeded in this transaction.
                                fixedCount++;
                                // single scalar SET — nothing else is touched
                                Execute(conn, tx,
                                    "UPDATE dbo.ShipRequest SET SLCShipmentInformationId = @slc WHERE Id = @id",
                                    new SqlParameter("@slc", preview.SLCShipmentInformationId.Value),
                                    new SqlParameter("@id", srId));
                            }
                            else
                            {
                                // preview matched a header that no longer exists or no longer
                                // points at this ShipRequest — the central DB changed since the
                                // preview; surface it as a conflict rather than guessing
                                conflicts++;
                                // A conflict is counted and logged, but the ShipRequest and its
                                // children are still imported, just without a header.
                                Log($"ShipRequest {oldId}: SLC header #{preview.SLCShipmentInformationId} changed since preview; left untouched.");
                            }
                        }
                        else if (preview.MatchStatus == HistoryMatchStatus.Conflict)
                        {
                            // the preview already flagged this job as a conflict
                            conflicts++;
                        }

                        // SLC child tables: every SQLite row is copied onto the new ShipRequest.
                        // Tables marked OnlyWhenNoSLCHeader are copied only without a relinked
                        // header, with SLCShipmentInformation_Id left NULL.
                        foreach (var map in HistoryTableMap.ChildTables.Where(m => m.Parent == SlcDependence.Shipment && m.Source != "Order"))
                        {
                            // After a relink these tables' rows already belong to the header, so
                            // copying the SQLite rows as well is skipped.
                            if (map.OnlyWhenNoSLCHeader && headerRelinked) continue;
                            // A missing target was already warned about in LoadTargetTables; its
                            // rows are skipped here without an error.
                            if (!tables.ContainsKey(map.Target)) continue;

                            var fixedValues = new Dictionary<string, object>
                            {
                                { "ShipRequest_Id", srId }
                            };
                            // These rows are copied without a header, so their
                            // SLCShipmentInformation_Id is forced to NULL.
                            if (map.OnlyWhenNoSLCHeader)
                            {
                                // a NOT NULL SLCShipmentInformation_Id cannot be left empty; skip the table
                                if (tables[map.Target].Columns.TryGetValue("SLCShipmentInformation_Id", out var slcCol) && !slcCol.IsNullable)
                                    continue;
                                // Written as an override, so the SQLite value is never copied.
                                fixedValues["SLCShipmentInformation_Id"] = DBNull.Value;
                            }

                            // The same fixedValues dictionary is reused for every row of this
                            // table.
                            foreach (DataRow childRow in Children(data, map.Source, "ShipRequest_Id", oldId))
                            {
                                var newChildId = InsertRow(conn, tx, map.Target, childRow, fixedValues);
                                AddJournal(journal, map.Target, "Id", newChildId, oldId);
                            }
                        }

                        // Counted here, before the commit; the summary only picks it up if the
                        // whole batch commits.
                        imported++;
                        processed++;
                        ReportRecordProgress();
                    }

                    // Written inside the transaction, so journal rows exist exactly when the rows
                    // they describe do.
                    WriteJournal(conn, tx, journal);
                    tx.Commit();
                    // Only after Commit has succeeded do this batch's counts join the run totals.
                    MergeBatchCounts();
                }
                catch
                {
                    // Cleared before the rollback so a failed batch leaves no trace in the counts;
                    // a rollback error is ignored so the original exception is the one rethrown.
                    batchCounts.Clear();
                    try { tx.Rollback(); } catch { }
                    throw;
                }
            }

            // Reached only after a commit, because any exception is rethrown out of the using
            // block above.
            if (skippedByPriorRun > 0)
            {
                summary.Skipped += skippedByPriorRun;
                Log($"{skippedByPriorRun:N0} ShipRequest(s) in this batch were already imported by another run; skipped.");
            }

            summary.ShipRequestsImported += imported;
            summary.SLCHeadersFixed += fixedCount;
            summary.Conflicts += conflicts;
        }

        /// <summary>
        /// Sets SLCShipmentInformation.ShipRequest_Id = @new — exactly 1 row, verified by its
        /// id, station and OLD ShipRequest_Id at execute time (the preview may be older than
        /// the central DB). Afterwards re-points the SLC child tables that still ride on the
        /// old ShipRequest_Id. Every change is journalled. No date columns are ever changed.
        /// Returns false when the condition matched nothing, leaving the database untouched.
        /// </summary>
        private bool RelinkHeader(SqlConnection conn, SqlTransaction tx, long headerId, long oldSrId, long newSrId)
        {
            // The journal INSERT...SELECT runs first and its row count decides the rest: UPDLOCK
            // holds the matched header row until the transaction ends, so it cannot change between
            // the check and the UPDATE. With 0 matches nothing is written and 0 comes back; with
            // more than 1 the severity-16 RAISERROR reaches the client as an exception and rolls
            // the batch back.
            var count = Convert.ToInt32(Scalar(conn, tx, @"
DECLARE @n int;
INSERT INTO dbo.SLHistoryImportJournal (Import_Id, TableName, KeyColumn, RowId, Action, ColumnName, OldValue, NewValue, SourceShipRequestId)
SELECT @importId, 'SLCShipmentInformation', 'Id', t.Id, 'Updated', 'ShipRequest_Id', t.ShipRequest_Id, @new, @old
FROM dbo.SLCShipmentInformation t WITH (UPDLOCK, ROWLOCK)
WHERE t.Id = @hid AND t.ShipRequest_Id = @old AND t.StationId = @aid;
SET @n = @@ROWCOUNT;

IF @n = 1
BEGIN
    UPDATE dbo.SLCShipmentInformation SET ShipRequest_Id = @new WHERE Id = @hid AND ShipRequest_Id = @old AND StationId = @aid;
    SET @n = @@ROWCOUNT;
END
ELSE IF @n > 1
BEGIN
    RAISERROR('More than one SLC header matched Id %d', 16, 1, @hid);
END

SELECT @n;",
                new SqlParameter("@importId", currentImportId),
                new SqlParameter("@hid", headerId),
                new SqlParameter("@old", oldSrId),
                new SqlParameter("@new", newSrId),
                new SqlParameter("@aid", context.AID ?? string.Empty)));

            // Zero means the header's id, station or old ShipRequest_Id no longer match, and no
            // child table is touched.
            if (count != 1) return false;

            // A relink counts as one updated row of SLCShipmentInformation and no inserts.
            Count("SLCShipmentInformation", 0, 1);

            // The header itself was handled above; every other SLC child table is re-pointed from
            // the old to the new ShipRequest id.
            foreach (var child in SlcChildTable.All.Where(c => c.Table != "SLCShipmentInformation"))
            {
                // Tables that are not in the database or have no ShipRequest_Id column have
                // nothing to re-point.
                if (!tables.TryGetValue(child.Table, out var meta) || !meta.HasColumn("ShipRequest_Id")) continue;
                // Unless the child reaches its header through the order, it needs an
                // SLCShipmentInformation_Id column for its join condition.
                if (!child.ViaShipmentByOrder && !meta.HasColumn("SLCShipmentInformation_Id")) continue;

                // The join condition comes from the child table definition and refers to the
                // header id through the @hid parameter.
                var join = child.JoinCondition("@hid");
                // Journal rows are written from the same WHERE before the UPDATE, so OldValue
                // still holds the old ShipRequest_Id. The table name is inserted into the SQL text
                // from the SlcChildTable list, while the ids go in as parameters.
                var affected = Convert.ToInt32(Scalar(conn, tx, $@"
INSERT INTO dbo.SLHistoryImportJournal (Import_Id, TableName, KeyColumn, RowId, Action, ColumnName, OldValue, NewValue, SourceShipRequestId)
SELECT @importId, '{child.Table}', 'Id', t.Id, 'Updated', 'ShipRequest_Id', t.ShipRequest_Id, @new, @old
FROM dbo.[{child.Table}] t WHERE {join};

UPDATE t SET t.ShipRequest_Id = @new FROM dbo.[{child.Table}] t WHERE {join};
SELECT @@ROWCOUNT;",
                    new SqlParameter("@importId", currentImportId),
                    new SqlParameter("@hid", headerId),
                    new SqlParameter("@old", oldSrId),
                    new SqlParameter("@new", newSrId)));

                // @@ROWCOUNT after the UPDATE is the number of rows re-pointed, and it is counted
                // as updates.
                Count(child.Table, 0, affected);
            }

            return true;
        }

        /// <summary>
        /// Inserts one SQLite row into the destination table. Only columns present in BOTH the
        /// source and the destination are copied; identity/computed columns are left to SQL
        /// Server and audit columns are filled in (PCId, updated-by and updated date always,
        /// created-by and created date only when empty).
        /// </summary>
        private long InsertRow(SqlConnection conn, SqlTransaction tx, string targetTable, DataRow source,
            IDictionary<string, object> overrides)
        {
            // Every target table must be in the loaded metadata; a missing one throws and rolls
            // the batch back.
            if (!tables.TryGetValue(targetTable, out var meta))
                throw new InvalidOperationException($"Table dbo.{targetTable} does not exist in EvlaViaCentralDB.");

            var identity = meta.IdentityColumn;
            var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            // Source columns without a matching destination column are dropped without notice; the
            // lookup ignores case.
            foreach (DataColumn col in source.Table.Columns)
            {
                if (!meta.Columns.TryGetValue(col.ColumnName, out var destCol)) continue;
                if (destCol.IsIdentity || destCol.IsComputed) continue;
                // Overridden columns are skipped here and filled from the overrides below, so an
                // override always wins over the source value.
                if (overrides.ContainsKey(col.ColumnName)) continue;

                // An Id column that reaches this point exists in the destination and is neither
                // identity nor computed, so copying it would keep the SQLite id.
                if (string.Equals(col.ColumnName, "Id", StringComparison.OrdinalIgnoreCase))
                    throw new InvalidOperationException($"dbo.{targetTable}.Id is not an IDENTITY column; refusing to copy SQLite Ids that collide across PCs.");

                // Stored under the destination's spelling of the name, which the SQL text and the
                // parameter types below use.
                values[destCol.Name] = SqlValueConverter.Convert(source[col], destCol, ref truncated);
            }

            // Overrides are applied even when the source row lacks that column; keys absent from
            // the destination are ignored.
            foreach (var kv in overrides)
            {
                if (!meta.Columns.TryGetValue(kv.Key, out var destCol)) continue;
                if (destCol.IsIdentity || destCol.IsComputed) continue;
                values[destCol.Name] = SqlValueConverter.Convert(kv.Value, destCol, ref truncated);
            }

            // Runs after the overrides, so the columns it overwrites replace both source and
            // override values.
            ApplyAuditColumns(meta, values);

            // columns that are NOT NULL and carry no value (and no database default) would
            // otherwise fail the INSERT
            foreach (var destCol in meta.Columns.Values)
            {
                // rowversion/timestamp is engine-generated
                if (destCol.IsIdentity || destCol.IsComputed || destCol.IsNullable || destCol.HasDefault || destCol.DataType == "timestamp" || destCol.DataType == "rowversion") continue;
                if (values.ContainsKey(destCol.Name)) continue;
                values[destCol.Name] = SqlValueConverter.DefaultFor(destCol);
            }

            // Column names are bracketed; every value goes in as a parameter @p0, @p1, and so on.
            var sql = new StringBuilder();
            sql.Append("INSERT INTO dbo.[").Append(meta.Name).Append("] (");
            sql.Append(string.Join(",", values.Keys.Select(k => "[" + k + "]")));
            sql.Append(") VALUES (");
            sql.Append(string.Join(",", Enumerable.Range(0, values.Count).Select(i => "@p" + i)));
            sql.Append(");");
            // Without an identity column no id is selected and the method returns 0.
            if (identity != null) sql.Append(" SELECT CAST(SCOPE_IDENTITY() AS bigint);");

            using (var cmd = new SqlCommand(sql.ToString(), conn, tx))
            {
                cmd.CommandTimeout = 300;
                int p = 0;
                // Walks the same dictionary, unchanged, as the column list above, so @pN lines up
                // with the Nth column.
                foreach (var kv in values)
                {
                    var param = new SqlParameter("@p" + (p++), kv.Value ?? DBNull.Value);
                    // The keys are destination names taken from meta, so this lookup always finds
                    // its column.
                    var sqlType = SqlValueConverter.SqlTypeFor(meta.Columns[kv.Key]);
                    if (sqlType.HasValue) param.SqlDbType = sqlType.Value;
                    cmd.Parameters.Add(param);
                }

                long newId = 0;
                if (identity != null)
                    newId = Convert.ToInt64(cmd.ExecuteScalar());
                else
                    cmd.ExecuteNonQuery();

                // One inserted row is counted per call, in the batch buffer.
                Count(meta.Name, 1, 0);
                return newId;
            }
        }

        /// <summary>
        /// One DateTime.Now (local time) is used for both dates, so a fresh row gets the same
        /// CreatedDate and UpdatedDate.
        /// </summary>
        private void ApplyAuditColumns(SqlTableMeta meta, Dictionary<string, object> values)
        {
            var now = DateTime.Now;

            SetIfColumn(meta, values, "PCId", context.PCId, overwrite: true);
            SetIfColumn(meta, values, "CreatedByPC", context.PCId, overwrite: false);
            SetIfColumn(meta, values, "UpdatedByPC", context.PCId, overwrite: true);
            SetIfColumn(meta, values, "UpdatedDate", now, overwrite: true);
            SetIfColumn(meta, values, "CreatedDate", now, overwrite: false);

            // Without a user id the user columns keep whatever the source row held.
            if (context.UserId.HasValue)
            {
                SetIfColumn(meta, values, "CreatedByUser", context.UserId.Value, overwrite: false);
                SetIfColumn(meta, values, "UpdatedByUser", context.UserId.Value, overwrite: true);
            }
        }

        /// <summary>
        /// A value that is null or DBNull counts as absent, so overwrite false still fills such a
        /// value; columns missing from the table are skipped.
        /// </summary>
        private static void SetIfColumn(SqlTableMeta meta, Dictionary<string, object> values, string column, object value, bool overwrite)
        {
            if (!meta.Columns.TryGetValue(column, out var destCol)) return;
            bool present = values.TryGetValue(destCol.Name, out var current) && current != null && current != DBNull.Value;
            if (overwrite || !present) values[destCol.Name] = value;
        }

        // ==================================================================================
        // import run record
        // ==================================================================================

        private long CreateImportRecord(SqlConnection conn)
        {
            // The Running status written here is what MarkInterruptedRuns later looks for if this
            // process dies before FinishImportRecord.
            currentImportId = Convert.ToInt64(Scalar(conn, null,
                @"
INSERT INTO dbo.SLHistoryImport (AID, PCId, PCName, MachineName, UserId, TriggeredBy, SourceFile, SourceHash, StartedAt, Status)
VALUES (@aid, @pcId, @pcName, @machine, @user, @trigger, @file, @hash, GETDATE(), @status);
SELECT CAST(SCOPE_IDENTITY() AS bigint);",
                new SqlParameter("@aid", context.AID ?? string.Empty),
                new SqlParameter("@pcId", context.PCId),
                new SqlParameter("@pcName", (object)context.PCName ?? DBNull.Value),
                new SqlParameter("@machine", Environment.MachineName),
                new SqlParameter("@user", (object)context.UserId ?? DBNull.Value),
                new SqlParameter("@trigger", context.TriggeredBy ?? "Manual"),
                new SqlParameter("@file", context.SQLiteFilePath),
                new SqlParameter("@hash", (object)context.SourceHash ?? DBNull.Value),
                new SqlParameter("@status", "Running")));

            Log($"Import #{currentImportId} ({context.TriggeredBy}) started for station {context.AID} ({context.PCName}) from {context.SQLiteFilePath}.");
            return currentImportId;
        }

        /// <summary>
        /// Stores the running totals after each batch; only ShipRequestCount and SLCFixedCount are
        /// kept up to date here.
        /// </summary>
        private void UpdateImportProgress(SqlConnection conn, HistoryImportSummary summary)
        {
            Execute(conn, null, "UPDATE dbo.SLHistoryImport SET ShipRequestCount = @c, SLCFixedCount = @f WHERE Id = @id",
                new SqlParameter("@c", summary.ShipRequestsImported),
                new SqlParameter("@f", summary.SLCHeadersFixed),
                new SqlParameter("@id", summary.ImportId));
        }

        /// <summary>
        /// Errors are logged and swallowed so Run can still release the lock and return its
        /// summary.
        /// </summary>
        private void FinishImportRecord(SqlConnection conn, HistoryImportSummary summary)
        {
            try
            {
                Execute(conn, null,
                    @"UPDATE dbo.SLHistoryImport SET Status = @s, CompletedAt = GETDATE(), ShipRequestCount = @c, SLCFixedCount = @f,
       ConflictCount = @conflicts, NotCompletedCount = @notCompleted, Counts = @counts, Error = @e WHERE Id = @id",
                    new SqlParameter("@s", summary.Status),
                    new SqlParameter("@c", summary.ShipRequestsImported),
                    new SqlParameter("@f", summary.SLCHeadersFixed),
                    new SqlParameter("@conflicts", summary.Conflicts),
                    new SqlParameter("@notCompleted", (int)Math.Min(int.MaxValue, summary.NotCompleted)),
                    new SqlParameter("@counts", CountsJson()),
                    new SqlParameter("@e", (object)summary.Error ?? DBNull.Value),
                    new SqlParameter("@id", summary.ImportId));
            }
            catch (Exception ex)
            {
                Log("Could not update import record: " + ex.Message);
            }
        }

        /// <summary>
        /// Produces text such as [{"table":"Order","inserted":12,"updated":0}], one object per
        /// table in counts.
        /// </summary>
        private string CountsJson()
        {
            return "[" + string.Join(",", counts.Values
                .Select(c => $"{{\"table\":\"{c.TargetTable}\",\"inserted\":{c.ImportedRows},\"updated\":{c.UpdatedRows}}}")) + "]";
        }

        // ==================================================================================
        // target tables
        // ==================================================================================

        private void LoadTargetTables(SqlConnection conn)
        {
            // Every table the import may insert into or re-point, from both maps, is loaded in a
            // single metadata call.
            var names = new List<string> { "ShipRequest" };
            names.AddRange(HistoryTableMap.ChildTables.Select(m => m.Target));
            names.AddRange(SlcChildTable.All.Select(c => c.Table));

            tables = HistoryImportSchema.LoadTables(conn, null, names);

            // Only these three tables are required; any other missing table just leads to skipped
            // rows.
            foreach (var mustExist in new[] { "ShipRequest", "Order", "SLCShipmentInformation" })
                if (!tables.ContainsKey(mustExist))
                    throw new InvalidOperationException($"EvlaViaCentralDB is missing table dbo.{mustExist}. Upgrade the database schema to 2026 first.");

            foreach (var map in HistoryTableMap.ChildTables.Where(m => !tables.ContainsKey(m.Target)))
                Log($"Warning: dbo.{map.Target} not found; {map.Source} rows will be skipped.");
        }

        // ==================================================================================
        // journal
        // ==================================================================================

        private static DataTable NewJournalTable()
        {
            // The column names match dbo.SLHistoryImportJournal, since WriteJournal maps them one
            // to one.
            return new DataTable
            {
                Columns =
                {
                    { "Import_Id", typeof(long) },
                    { "TableName", typeof(string) },
                    { "KeyColumn", typeof(string) },
                    { "RowId", typeof(long) },
                    { "Action", typeof(string) },
                    { "SourceShipRequestId", typeof(long) }
                }
            };
        }

        private void AddJournal(DataTable journal, string table, string keyColumn, long rowId, long sourceShipRequestId)
        {
            // Every row built here is an insert; updates are journalled directly in SQL by
            // RelinkHeader.
            journal.Rows.Add(currentImportId, table, keyColumn, rowId, "Inserted", sourceShipRequestId);
        }

        private static void WriteJournal(SqlConnection conn, SqlTransaction tx, DataTable journal)
        {
            // An empty journal, e.g. a batch whose jobs were all skipped, writes nothing.
            if (journal.Rows.Count == 0) return;

            // Passing the transaction makes the bulk copy part of the batch, so a rollback also
            // removes the journal rows.
            using (var bulk = new SqlBulkCopy(conn, SqlBulkCopyOptions.Default, tx))
            {
                bulk.DestinationTableName = "dbo.SLHistoryImportJournal";
                bulk.BulkCopyTimeout = 600;
                foreach (DataColumn col in journal.Columns)
                    bulk.ColumnMappings.Add(col.ColumnName, col.ColumnName);

                bulk.WriteToServer(journal);
            }
        }

        // ==================================================================================
        // helpers
        // ==================================================================================

        private void Count(string table, long inserted, long updated)
        {
            // Counts go to the batch buffer only; MergeBatchCounts moves them to the run totals
            // after a commit.
            if (!batchCounts.TryGetValue(table, out var c))
            {
                c = new HistoryTableCount { TargetTable = table };
                batchCounts[table] = c;
            }
            c.ImportedRows += inserted;
            c.UpdatedRows += updated;
        }

        private void MergeBatchCounts()
        {
            foreach (var bc in batchCounts.Values)
            {
                if (!counts.TryGetValue(bc.TargetTable, out var c))
                {
                    c = new HistoryTableCount { TargetTable = bc.TargetTable };
                    counts[bc.TargetTable] = c;
                }
                c.ImportedRows += bc.ImportedRows;
                c.UpdatedRows += bc.UpdatedRows;
            }
            // Cleared so the next batch starts from zero and nothing is merged twice.
            batchCounts.Clear();
        }

        private static bool IsMatched(HistoryPreviewRow row)
        {
            // A MatchedById or MatchedByKey row without a header id is treated as not matched.
            return (row.MatchStatus == HistoryMatchStatus.MatchedById ||
                     row.MatchStatus == HistoryMatchStatus.MatchedByKey) &&
                   row.SLCShipmentInformationId.HasValue;
        }

        private static IEnumerable<DataRow> Children(Dictionary<string, DataTable> data, string table, string fkColumn, long parentId)
        {
            // A source table or foreign-key column missing from the SQLite data yields no children
            // instead of an error.
            if (!data.TryGetValue(table, out var dt) || !dt.Columns.Contains(fkColumn))
                return Enumerable.Empty<DataRow>();

            // Rows with a NULL foreign key never match; each call scans the whole table.
            return dt.Rows.Cast<DataRow>().Where(r => r[fkColumn] != DBNull.Value && Convert.ToInt64(r[fkColumn]) == parentId);
        }

        /// <summary>
        /// Slices that follow one another, the last one possibly shorter; size must be at least 1
        /// or the loop never advances.
        /// </summary>
        private static IEnumerable<List<T>> Batches<T>(List<T> source, int size)
        {
            for (int i = 0; i < source.Count; i += size)
                yield return source.GetRange(i, Math.Min(size, source.Count - i));
        }

        /// <summary>
        /// Uses a fixed 300-second timeout; tx may be null for statements outside a batch.
        /// </summary>
        private static void Execute(SqlConnection conn, SqlTransaction tx, string sql, params SqlParameter[] parameters)
        {
            using (var cmd = new SqlCommand(sql, conn, tx))
            {
                cmd.CommandTimeout = 300;
                cmd.Parameters.AddRange(parameters);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the command yields no rows.
        /// </summary>
        private static object Scalar(SqlConnection conn, SqlTransaction tx, string sql, params SqlParameter[] parameters)
        {
            using (var cmd = new SqlCommand(sql, conn, tx))
            {
                cmd.CommandTimeout = 300;
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteScalar();
            }
        }

        // ---- per-record progress ---------------------------------------------------------
        // Every imported ShipRequest is reported (throttled to ProgressIntervalMs) so the UI
        // can show a determinate bar with counts and ETA.

        private Stopwatch progressWatch;
        private int progressTotal;
        private int processed;
        /// <summary>
        /// Starting at minus the interval makes the first non-forced call report straight away.
        /// </summary>
        private long lastProgressMs = -ProgressIntervalMs;

        /// <summary>
        /// Percent is clamped to 0..100 before it is passed on.
        /// </summary>
        private void Report(int percent, string phase, string message, int processed, int total)
        {
            context.Report(worker,
                Math.Max(0, Math.Min(100, percent)),
                new HistoryImportProgress { Phase = phase, Message = message, Processed = processed, Total = total });
        }

        /// <summary>
        /// Maps the running record count onto the 2..98 import range (percent) and throttles
        /// Report calls to once per ProgressIntervalMs — pass force on every batch commit.
        /// </summary>
        private void ReportRecordProgress(bool force = false)
        {
            // Before Run sets the stopwatch nothing is reported.
            if (progressWatch == null) return;

            var sinceLast = progressWatch.ElapsedMilliseconds;
            // Throttled unless forced or the last record is done, so the final count always
            // reaches the UI.
            if (!force && processed < progressTotal && sinceLast - lastProgressMs < ProgressIntervalMs) return;
            lastProgressMs = sinceLast;

            int done = Math.Min(processed, progressTotal);
            int percent = StartPercent + (int)(Math.Floor((double)(ImportPercentEnd - StartPercent)) * done / Math.Max(1, progressTotal));

            // Example: 50 done in 10 s gives 5/s, and with 200 in total the ETA is 150 / 5 = 30 s,
            // shown as 00:00:30. The 0.001 floors keep the first reports from dividing by zero.
            double perSecond = done / Math.Max(0.001, progressWatch.Elapsed.TotalSeconds);
            var eta = done == 0
                ? "--:--:--"
                : TimeSpan.FromSeconds((progressTotal - done) / Math.Max(0.001, perSecond)).ToString(@"hh\:mm\:ss");

            Report(percent, "Import", $"{done:N0} / {progressTotal:N0} ShipRequests  ·  {perSecond:N1}/s  ·  ETA {eta}", done, progressTotal);
        }

        private void Log(string message)
        {
            // Log lines go straight to the context with -1 in place of a percent and IsLogLine
            // set, skipping Report's clamping.
            context.Report(worker, -1, new HistoryImportProgress { Message = $"{DateTime.Now:HH:mm:ss}  {message}", IsLogLine = true });
        }
    }
}
