/*
 * Holds the settings one import run needs and routes its progress reports. The startup runner
 * fills it in and sets ProgressCallback. Report sends each progress event either to a
 * BackgroundWorker that reports progress or, failing that, to the callback, so exactly one
 * receiver sees each event.
 */
using System;
using System.ComponentModel;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>
    /// Everything a run needs. The source is a PATH: either the operator picked it (setup screen) or it is the
    /// well-known location the startup scan looks at first.
    /// </summary>
    public class HistoryImportContext
    {
        public string SqlConnectionString { get; set; }

        /// <summary>Hash of the source file being used; it is how a run is told apart from the previous one.</summary>
        public string SourceHash { get; set; }

        public string SQLiteFilePath { get; set; }

        public string AID { get; set; }

        public int PCId { get; set; }

        public string PCName { get; set; }

        public int? UserId { get; set; }

        /// <summary>
        /// Rows per batch. It stays 100 unless a caller sets it.
        /// </summary>
        public int BatchSize { get; set; } = 100;

        public string TriggeredBy { get; set; } = "Manual";

        public Action<int, HistoryImportProgress> ProgressCallback { get; set; }

        /// <summary>
        /// Reports progress to the BackgroundWorker when there is one (WPF form), otherwise to the callback (the
        /// startup runner), so the two callers can not step on each other.
        /// </summary>
        internal void Report(BackgroundWorker worker, int percent, HistoryImportProgress progress)
        {
            // ReportProgress throws when WorkerReportsProgress is false, so such a worker falls
            // through to the callback. When there is no callback either, the event is dropped.
            if (worker != null && worker.WorkerReportsProgress)
            {
                worker.ReportProgress(percent, progress);
            }
            else
            {
                ProgressCallback?.Invoke(percent, progress);
            }
        }
    }
}
