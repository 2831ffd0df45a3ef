/*
 * One progress event. With IsLogLine set, it carries a log line in Message, which the startup
 * runner logs instead of showing as status.
 */
namespace EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport
{
    /// <summary>Progress event. Doubles as a log line channel (IsLogLine=true).</summary>
    public class HistoryImportProgress
    {
        public string Phase { get; set; }
        public string Message { get; set; }
        public int Processed { get; set; }
        public int Total { get; set; }
        public bool IsLogLine { get; set; }
    }
}
