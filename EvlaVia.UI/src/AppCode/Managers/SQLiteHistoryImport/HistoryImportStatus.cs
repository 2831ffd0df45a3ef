/*
 * String values stored in the run log's Status column, plus the Done set that marks a PC as
 * finished (Completed, NoSource, Undoing, Undone). Running, Failed and Cancelled are not in Done,
 * so a PC whose last run ended that way is tried again.
 */
namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>Values of SLHistoryImport.Status.</summary>
    public static class HistoryImportStatus
    {
        public const string Running = "Running";
        public const string Completed = "Completed";
        public const string Failed = "Failed";
        public const string Cancelled = "Cancelled";
        public const string NoSource = "NoSource";
        public const string Undoing = "Undoing";
        public const string Undone = "Undone";

        /// <summary>A run that reached the end. It makes the startup import skip this PC from now on.</summary>
        public static readonly string[] Done = new[] { Completed, NoSource, Undoing, Undone };
    }
}
