/*
 * Data the analyzer returns for the preview. There is one HistoryPreviewRow per ShipRequest with
 * its match outcome, plus per-table row counts, the card totals and warnings. MatchStatusText
 * turns each row's match status into grid text. The lists start out empty, so the analyzer can add
 * to them and the UI can bind to them without null checks.
 */
using System;
using System.Collections.Generic;

namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>One ShipRequest as the analyzer sees it, with what will happen to it.</summary>
    public class HistoryPreviewRow
    {
        public long SQLiteShipRequestId { get; set; }
        public DateTime? CreatedDate { get; set; }
        public string Carrier { get; set; }
        public string Status { get; set; }
        public string ParentOrderId { get; set; }
        public int OrderCount { get; set; }
        public bool IsVoid { get; set; }
        public long? SLCShipmentInformationId { get; set; }
        public string TrackingNumber { get; set; }
        public HistoryMatchStatus MatchStatus { get; set; }
        public string Note { get; set; }

        public string MatchStatusText
        {
            get
            {
                // Each status with a label of its own gets readable text for the preview grid's
                // status column.
                switch (MatchStatus)
                {
                    case HistoryMatchStatus.MatchedById:
                        return "Matched (Id)";
                    case HistoryMatchStatus.MatchedByKey:
                        return "Matched (AID + Order)";
                    case HistoryMatchStatus.NoHeader:
                        return "No SLC header";
                    case HistoryMatchStatus.Conflict:
                        return "Conflict";
                    case HistoryMatchStatus.AlreadyImported:
                        return "Already imported";
                    // Any other HistoryMatchStatus value shows its enum name, so a status added
                    // later still displays without a label here.
                    default:
                        return MatchStatus.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Row totals for one source table and the Central table it maps to.
    /// </summary>
    public class HistoryTableCount
    {
        public string SourceTable { get; set; }
        public string TargetTable { get; set; }
        public long SourceRows { get; set; }
        public long ImportedRows { get; set; }
        public long UpdatedRows { get; set; }
    }

    /// <summary>Answer of the analyzer: the preview grid and the card numbers at the top.</summary>
    public class HistoryPreviewResult
    {
        /// <summary>ShipRequests that will be written (to create, or to refresh).</summary>
        public int ToImport { get; set; }

        /// <summary>SLC headers that would be repaired if you agree to. Repairing them is OPTIONAL.</summary>
        public int SLCToFix { get; set; }

        public int NoHeader { get; set; }
        public int Conflicts { get; set; }
        public int AlreadyImported { get; set; }
        /// <summary>
        /// The one total held as a long rather than an int, matching
        /// HistoryImportSummary.NotCompleted.
        /// </summary>
        public long NotCompleted { get; set; }

        public List<HistoryPreviewRow> Rows { get; set; } = new List<HistoryPreviewRow>();
        public List<HistoryTableCount> TableCounts { get; set; } = new List<HistoryTableCount>();
        public List<string> Warnings { get; set; } = new List<string>();
    }
}
