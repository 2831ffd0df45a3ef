/*
 * Runs the one-time history import at sign-in. It checks the Central connection and the license,
 * makes sure the log tables exist, skips the PC if a finished run is already logged, then finds
 * the SQLite file, analyzes it and imports it. Progress goes to the showStatus callback and log
 * lines to the application log, both through the context's callback. Every exception ends in the
 * catch, which logs it and tries to record a Failed run, so sign-in carries on.
 */
using System;
using System.Linq;
using EvlaVia.Configuration;
using EvlaVia.Helpers;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>
    /// One-time import of the old EvlaVia 2023 shipment history, run when the user signs in.
    /// <para>
    /// <list type="bullet">
    /// <item>It never blocks the sign-in. Every failure is logged and recorded, the next sign-in just tries again,
    /// any run that ended (Completed, NoSource, Undoing, Undone) stops this PC from running again.</item>
    /// <item>When the well-known SQLite database is not found, the run is recorded as NoSource.</item>
    /// </list>
    /// </para>
    /// </summary>
    public static class HistoryImportStartupRunner
    {
        public static void RunIfNeeded(Action<string> showStatus)
        {
            // These are declared outside the try so the catch can record a failure with whatever
            // context and path were reached. A null context means nothing is recorded.
            HistoryImportContext context = null;
            string discovered = null;

            try
            {
                // Stops before any database work when no connection string is set or the
                // connection test fails. Nothing is recorded, so the next sign-in tries again.
                if (string.IsNullOrWhiteSpace(Config.ERP.EvlaViaCentral.GetConnectionString()) || !Config.ERP.EvlaViaCentral.IsValidConnection())
                {
                    Log("skipped, EvlaViaCentralDB connection is not configured or not reachable.");
                    return;
                }

                var customerPC = Config.License?.CustomerPC;
                // Without a licensed customer PC there is no PCId to key runs on. The method
                // returns without logging or recording anything.
                if (customerPC == null)
                {
                    return;
                }

                context = new HistoryImportContext
                {
                    SqlConnectionString = Config.ERP.EvlaViaCentral.GetADONetConnectionString(false),
                    AID = customerPC.AID,
                    PCId = customerPC.Id,
                    PCName = customerPC.PCName,
                    UserId = Config.ApplicationInfo == null || Config.ApplicationInfo.UserId == 0 ? (int?)null : Config.ApplicationInfo.UserId,
                    TriggeredBy = "Startup"
                };

                // This has to come before IsDoneForPC, which reads the run log these tables hold.
                HistoryImportSchema.EnsureCreated(context.SqlConnectionString);

                if (HistoryImportManager.IsDoneForPC(context.SqlConnectionString, context.PCId))
                {
                    return;
                }

                discovered = SQLiteHistoryReader.FindDefaultSourceFile();
                // A missing file is recorded as NoSource, listing the paths searched. NoSource is
                // in HistoryImportStatus.Done, so this PC is not searched again.
                if (discovered == null)
                {
                    string lookedAt = string.Join("; ", SQLiteHistoryReader.DefaultSourceFiles());
                    HistoryImportManager.RecordOutcome(context, HistoryImportStatus.NoSource, lookedAt, "No EvlaVia 2023 SQLite database found.");
                    Log("no EvlaVia 2023 SQLite database found (" + lookedAt + "); recorded as NoSource.");
                    return;
                }

                // The AID check comes after the file search. A PC with no AID and no file is still
                // recorded as NoSource, while one with no AID but a file returns unrecorded and
                // tries again at the next sign-in.
                if (string.IsNullOrWhiteSpace(context.AID))
                {
                    Log("skipped, this PC has no Station ID (AID) in its license so its 2023 SLC records cannot be identified.");
                    return;
                }

                showStatus?.Invoke("Importing EvlaVia 2023 shipment history");

                context.SQLiteFilePath = discovered;
                // Log lines go to the application log. Other events update the sign-in status only
                // when percent is zero or more, so a negative percent leaves the status unchanged.
                context.ProgressCallback = delegate (int percent, HistoryImportProgress progress)
                {
                    if (progress.IsLogLine)
                    {
                        Log(progress.Message);
                    }
                    else if (percent >= 0)
                    {
                        showStatus?.Invoke(string.Format("Importing EvlaVia 2023 history ({0}%): {1}", percent, progress.Message));
                    }
                };

                // Set before the analyzer and the manager are created, since both receive this
                // same context.
                context.SourceHash = SQLiteHistoryReader.ComputeHash(discovered);

                var analyzer = new HistoryImportAnalyzer(context);
                var preview = analyzer.Analyze(null);
                foreach (var warning in preview.Warnings)
                {
                    Log("warning: " + warning);
                }

                var manager = new HistoryImportManager(context);
                // Run takes the preview produced just above, so the analysis and the import work
                // from the same result.
                var summary = manager.Run(preview, null);

                // Duration uses the hh:mm:ss format, so a run longer than a day shows only the
                // hours within the day.
                Log(string.Format("import #{0} {1}: {2:N0} ShipRequests imported, ", summary.ImportId, summary.Status, summary.ShipRequestsImported) +
                    string.Format("{0:N0} SLC records re-linked, {1:N0} conflicts, {2:N0} already imported, ", summary.SLCHeadersFixed, summary.Conflicts, summary.Skipped) +
                    string.Format("{0:N0} not Completed (ignored), {1:hh\\:mm\\:ss}.", summary.NotCompleted, summary.Duration) +
                    (string.IsNullOrEmpty(summary.Error) ? string.Empty : " Error: " + summary.Error));
            }
            catch (Exception ex)
            {
                Log("failed: " + ex);
                // Recording happens only after logging, and a failure to record is itself only
                // logged, so no exception escapes to the sign-in.
                TryRecordFailure(context, discovered, ex);
            }
        }

        private static void TryRecordFailure(HistoryImportContext context, string sourceFile, Exception ex)
        {
            // Failures before the context was built, such as in the connection or license checks,
            // have nowhere to be recorded.
            if (context == null || string.IsNullOrEmpty(context.SqlConnectionString))
            {
                return;
            }

            try
            {
                HistoryImportManager.RecordOutcome(context, HistoryImportStatus.Failed, sourceFile, ex.Message);
            }
            catch (Exception inner)
            {
                Log("could not record failure: " + inner.Message);
            }
        }

        private static void Log(string message)
        {
            // Every message gets the same prefix, so startup import lines can be found in the
            // shared log.
            LogHelper.LogMessage("SQLite History Import (startup): " + message, "", "Log");
        }
    }
}
