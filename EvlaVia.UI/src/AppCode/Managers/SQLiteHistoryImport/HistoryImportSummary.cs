/*
 * Result shapes for import runs. HistoryImportSummary is what one run reports back, and
 * HistoryImportRun is one logged run as the history grid shows it.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    public class HistoryImportSummary
    {
        public long ImportId { get; set; }
        public string Status { get; set; }
        public int ShipRequestsImported { get; set; }
        public int SLCHeadersFixed { get; set; }
        public int Skipped { get; set; }
        public int Conflicts { get; set; }
        public long NotCompleted { get; set; }
        public int TruncatedValues { get; set; }
        public TimeSpan Duration { get; set; }
        public string Error { get; set; }

        /// <summary>
        /// Starts empty, so a caller can add per-table counts without a null check.
        /// </summary>
        public List<HistoryTableCount> TableCounts { get; set; } = new List<HistoryTableCount>();
    }

    /// <summary>A row of the import history shown in the log.</summary>
    public class HistoryImportRun
    {
        public long Id { get; set; }
        public string AID { get; set; }
        public int? PCId { get; set; }
        public string PCName { get; set; }
        public string TriggeredBy { get; set; }
        public string SourceFile { get; set; }
        public DateTime StartedAt { get; set; }
        public DateTime? CompletedAt { get; set; }
        public string Status { get; set; }
        public int ShipRequestCount { get; set; }
        public int SLCFixedCount { get; set; }
        public int ConflictCount { get; set; }
        public int NotCompletedCount { get; set; }
        public string Error { get; set; }

        /// <summary>One grid cell is not long enough for a file path and a SQL error together.</summary>
        public string Details => string.IsNullOrWhiteSpace(Error) ? SourceFile : Error;
        /// <summary>
        /// The tooltip always starts with the source path and adds the error on a second line only
        /// when Error has non-whitespace text. A null SourceFile leaves just "Source: ".
        /// </summary>
        public string DetailsToolTip => "Source: " + SourceFile + (string.IsNullOrWhiteSpace(Error) ? string.Empty : System.Environment.NewLine + "Error: " + Error);
    }
}
