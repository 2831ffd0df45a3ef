/*
 * Drives a two-step import of ShipRequest history from a SQLite file into the central SQL Server
 * database, then re-links the station's existing SLC records. On load it builds a shared
 * HistoryImportContext from the license and configuration, fills the station labels and default
 * source path, and loads past import runs on a background task. Analyze hashes the file and runs
 * HistoryImportAnalyzer to build a preview, which is bound to summary cards and a filterable grid;
 * Start then hands that same preview to HistoryImportManager. Both long steps go through
 * StartWorker, which runs them on a BackgroundWorker, routes progress and log lines to the UI, and
 * hands the result back on the UI thread. Start is enabled only while a preview with rows to
 * import exists, and choosing a new file or analyzing again clears that preview.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.AppCode.Managers.SQLiteHistoryImport;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Support tool: imports the ShipRequest history of a SQLite database into SLC and
    /// re-links the existing SLC records of this station.
    /// </summary>
    public partial class SQLiteHistoryImportControl : UserControl
    {
        /// <summary>
        /// Built in UserControl_Loaded and then changed by later steps (SQLiteFilePath, SourceHash,
        /// TriggeredBy). The analyze and import handlers read it without a null check, so Loaded
        /// must have finished first.
        /// </summary>
        private HistoryImportContext context;
        /// <summary>
        /// Result of the last analysis. Null means there is nothing to import, which keeps Start
        /// disabled and makes filtering and export do nothing. It is cleared after an import so the
        /// same preview cannot be run twice.
        /// </summary>
        private HistoryPreviewResult preview;
        /// <summary>
        /// Replaced on every StartWorker call; only the latest worker is referenced.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Copy of every line added to lstLog, kept as strings so Save log can write them without
        /// reading back from the ListBox.
        /// </summary>
        private readonly List<string> logLines = new List<string>();

        public SQLiteHistoryImportControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The host window shows a "Save" button; this utility has no save action
                var window = Window.GetWindow(this);
                if (window != null)
                {
                    // FindName searches the host window's namescope; if the host lacks either
                    // element, the pattern match skips it without error.
                    if (window.FindName("lblPageTitle") is Label titleLabel)
                        titleLabel.Content = "Import SQLite History";
                    if (window.FindName("btnSave") is System.Windows.Controls.Image saveButton)
                        saveButton.Visibility = Visibility.Hidden;
                }

                var customerPC = Config.License.CustomerPC;
                // UserId becomes null when there is no application info or its id is 0, so a zero
                // id is treated as no user.
                context = new HistoryImportContext
                {
                    SqlConnectionString = Config.ERP.EvlaViaCentral.GetADONetConnectionString(false),
                    AID = customerPC.AID,
                    PCId = customerPC.Id,
                    PCName = customerPC.PCName,
                    UserId = Config.ApplicationInfo != null && Config.ApplicationInfo.UserId != 0
                        ? (int?)Config.ApplicationInfo.UserId : null
                };

                runAID.Text = string.IsNullOrWhiteSpace(customerPC.AID) ? "(none)" : customerPC.AID;
                runPC.Text = $"{customerPC.PCName} (#{customerPC.Id})";
                // Prefers the file that FindDefaultSourceFile detects. Otherwise it falls back to
                // the first candidate path, or to null when there are no candidates.
                txtSourceFile.Text = SQLiteHistoryReader.FindDefaultSourceFile() ?? SQLiteHistoryReader.DefaultSourceFiles().FirstOrDefault();

                // Shows only the server until the background probe below learns the database name.
                var server = new System.Data.SqlClient.SqlConnectionStringBuilder(context.SqlConnectionString).DataSource;
                runTarget.Text = server;

                // The connection probe and the history load run off the UI thread so a slow or
                // unreachable server does not block loading. A failed probe only leaves the
                // server-only label.
                System.Threading.Tasks.Task.Run(() =>
                {
                    string database = null;
                    try
                    {
                        using (var sqlConnection = new System.Data.SqlClient.SqlConnection(context.SqlConnectionString))
                        {
                            sqlConnection.Open();
                            database = sqlConnection.Database;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage("SQLite History Import: " + ex.Message, "", "UserControl_Loaded");
                    }

                    // Control updates must be marshalled to the dispatcher thread; Invoke blocks
                    // this task until the update is done.
                    Dispatcher.Invoke(() =>
                    {
                        if (database != null) runTarget.Text = server + " / " + database;
                    });

                    // Runs on the same background task; it marshals its own UI work.
                    RefreshHistoryAsync();
                });
            }
            catch (Exception ex)
            {
                // Handles only synchronous setup failures; errors inside the background task are
                // handled there.
                LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "UserControl_Loaded");
                EvlaViaMessageBox.Show("Could not initialise Import SQLite History: " + ex.Message, "Import SQLite History", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void BtnBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dialog = new OpenFileDialog
            {
                Title = "Select EvlaVia 2023 SQLite database",
                Filter = "SQLite database (*.db3;*.db;*.sqlite)|*.db3;*.db;*.sqlite|All files (*.*)|*.*",
                CheckFileExists = true
            };
            // Path methods throw ArgumentException for malformed text. In that case the dialog
            // simply opens at its default location.
            try
            {
                var current = txtSourceFile.Text;
                // Seeds the dialog only when the current text names an existing file.
                if (!string.IsNullOrWhiteSpace(current) && File.Exists(current))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(current);
                    dialog.FileName = Path.GetFileName(current);
                }
            }
            catch (ArgumentException) { }

            if (dialog.ShowDialog() == true)
            {
                txtSourceFile.Text = dialog.FileName;
                // A new file invalidates any preview built from the previous one.
                ResetPreview();
            }
        }

        private void BtnAnalyze_Click(object sender, RoutedEventArgs e)
        {
            var file = txtSourceFile.Text.Trim();
            if (!File.Exists(file))
            {
                EvlaViaMessageBox.Show("Please select an existing SQLite file.", "Required", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The AID identifies the station's records, so it is checked before any work starts.
            if (string.IsNullOrWhiteSpace(context.AID))
            {
                EvlaViaMessageBox.Show("This PC has no Station ID (AID) in its license, so its 2023 SLC records cannot be identified.", "Import SQLite History", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Set on the shared context before the worker starts, because the worker reads the
            // context on its own thread.
            context.SQLiteFilePath = file;
            ResetPreview();
            ShowPanel(pnlProgress);
            txtPhase.Text = "Building preview";

            StartWorker(w =>
            {
                // Runs on the worker thread with the analysis. The hash is stored on the context
                // before the analyzer is built from that context.
                context.SourceHash = SQLiteHistoryReader.ComputeHash(file);
                return new HistoryImportAnalyzer(context).Analyze(w);
            },
            result =>
            {
                // StartWorker returns the result as object, so this cast must match the type
                // Analyze returns.
                preview = (HistoryPreviewResult)result;
                BindPreview();
            });
        }

        private void BindPreview()
        {
            // N0 adds group separators and drops decimals; for example, 12345 shows as 12,345 in
            // an en-US culture.
            txtCardImport.Text = preview.ToImport.ToString("N0");
            txtCardFix.Text = preview.SLCToFix.ToString("N0");
            txtCardNoHeader.Text = preview.NoHeader.ToString("N0");
            txtCardConflict.Text = preview.Conflicts.ToString("N0");
            txtCardSkipped.Text = preview.AlreadyImported.ToString("N0");

            // The banner shows the warnings on one line, separated by two spaces; the tooltip
            // lists them one per line.
            txtWarnings.Text = string.Join("  ", preview.Warnings);
            txtWarnings.ToolTip = string.Join(Environment.NewLine, preview.Warnings);

            dgTableCounts.ItemsSource = preview.TableCounts;

            // If the index was already 0, no SelectionChanged event fires, so ApplyFilter is also
            // called directly.
            cmbFilter.SelectedIndex = 0;
            ApplyFilter();

            ShowPanel(pnlPreview);
            // Start stays disabled when the preview has nothing to import.
            btnStart.IsEnabled = preview.ToImport > 0;
        }

        private void CmbFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes raised before the control is loaded, such as those raised
            // while InitializeComponent builds the XAML.
            if (IsLoaded) ApplyFilter();
        }

        private void ApplyFilter()
        {
            if (preview == null) return;

            // The filter is chosen by the item's displayed text, so these strings must match the
            // ComboBoxItem contents exactly. No selection or unknown text falls through to all
            // rows.
            var option = (cmbFilter.SelectedItem as ComboBoxItem)?.Content?.ToString() ?? "All";
            // This option swaps the row grid for the per-table count grid.
            var showCounts = option == "Table row counts";

            dgTableCounts.Visibility = showCounts ? Visibility.Visible : Visibility.Collapsed;
            dgPreview.Visibility = showCounts ? Visibility.Collapsed : Visibility.Visible;
            if (showCounts) return;

            IEnumerable<HistoryPreviewRow> rows = preview.Rows;
            switch (option)
            {
                case "Matched":
                    // Matched covers both ways of matching, by id and by key.
                    rows = rows.Where(r => r.MatchStatus == HistoryMatchStatus.MatchedById || r.MatchStatus == HistoryMatchStatus.MatchedByKey);
                    break;
                case "No SLC header":
                    rows = rows.Where(r => r.MatchStatus == HistoryMatchStatus.NoHeader);
                    break;
                case "Conflict":
                    rows = rows.Where(r => r.MatchStatus == HistoryMatchStatus.Conflict);
                    break;
                case "Already imported":
                    rows = rows.Where(r => r.MatchStatus == HistoryMatchStatus.AlreadyImported);
                    break;
            }

            // ToList materializes the lazy query so the grid does not enumerate it again.
            dgPreview.ItemsSource = rows.ToList();
        }

        private void BtnExportPreview_Click(object sender, RoutedEventArgs e)
        {
            if (preview == null) return;

            // The default file name embeds the station AID and the local time to the minute.
            var dialog = new SaveFileDialog
            {
                Filter = "CSV (*.csv)|*.csv",
                FileName = $"SQLiteHistoryPreview_{context.AID}_{DateTime.Now:yyyyMMdd_HHmm}.csv"
            };
            if (dialog.ShowDialog() != true) return;

            var sb = new StringBuilder();
            // The header order must match the order of the values joined below.
            sb.AppendLine("SQLiteShipRequestId,CreatedDate,Carrier,Status,ParentOrderId,Orders,TrackingNumber,IsVoid,SLCShipmentInformationId,MatchStatus,Note");
            foreach (var row in preview.Rows)
            {
                // Only free-text fields go through Csv; ids, counts, the date, IsVoid (as 1 or 0)
                // and MatchStatusText are written raw. Null values become empty fields, because
                // string.Join writes null as empty.
                sb.AppendLine(string.Join(",",
                    row.SQLiteShipRequestId,
                    row.CreatedDate?.ToString("yyyy-MM-dd HH:mm:ss"),
                    Csv(row.Carrier), Csv(row.Status), Csv(row.ParentOrderId),
                    row.OrderCount, Csv(row.TrackingNumber), row.IsVoid ? 1 : 0,
                    row.SLCShipmentInformationId?.ToString(), row.MatchStatusText, Csv(row.Note)));
            }
            // Encoding.UTF8 writes a byte-order mark at the start of the file.
            File.WriteAllText(dialog.FileName, sb.ToString(), Encoding.UTF8);
        }

        /// <summary>
        /// Quotes a field only when it contains a comma, a quote, CR or LF, and doubles embedded
        /// quotes. For example, a "b" becomes "a ""b""" with surrounding quotes.
        /// </summary>
        private static string Csv(string value)
        {
            // Null and empty both become an empty field.
            if (string.IsNullOrEmpty(value)) return string.Empty;
            if (value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0) return value;
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        private void BtnStart_Click(object sender, RoutedEventArgs e)
        {
            // Repeats the Start button's enable condition as a guard.
            if (preview == null || preview.ToImport == 0) return;

            var answer = EvlaViaMessageBox.Show(
                $"Import {preview.ToImport:N0} completed ShipRequests from{Environment.NewLine}{context.SQLiteFilePath}{Environment.NewLine}{Environment.NewLine}" +
                $"and re-link {preview.SLCToFix:N0} SLC records of station {context.AID}?{Environment.NewLine}{Environment.NewLine}" +
                "No database backup is taken. ShipRequests already imported for this station are skipped.",
                "Start Import", MessageBoxButton.YesNo, MessageBoxImage.Question);
            // Any answer other than Yes, including closing the dialog, cancels the import.
            if (answer != MessageBoxResult.Yes) return;

            RunImport();
        }

        private void RunImport()
        {
            ShowPanel(pnlProgress);
            txtPhase.Text = "Importing";

            // Captured in a local so the worker keeps the confirmed preview even though the
            // completion handler clears the field.
            var currentPreview = preview;
            // This path always records the run as manual.
            context.TriggeredBy = "Manual";

            StartWorker(
                w => new HistoryImportManager(context).Run(currentPreview, w),
                result =>
                {
                    var summary = (HistoryImportSummary)result;
                    // Clearing the preview forces a new analysis before any further import.
                    preview = null;
                    btnStart.IsEnabled = false;
                    ShowPanel(pnlIntro);
                    // Reloads history in the background and selects the new run by its ImportId.
                    RefreshImports(summary.ImportId);
                    ShowSummary(summary);
                });
        }

        private void ShowSummary(HistoryImportSummary summary)
        {
            // Any status other than Completed is lowercased into the title and shown with the
            // error icon; for example, Failed becomes "Import failed".
            var title = summary.Status == "Completed" ? "Import completed" : "Import " + summary.Status.ToLowerInvariant();
            var sb = new StringBuilder();
            // Colons must be escaped in a TimeSpan custom format. hh is only the hours component,
            // so 25 hours shows as 01.
            sb.AppendLine($"{title} (Import #{summary.ImportId}, {summary.Duration:hh\\:mm\\:ss})");
            sb.AppendLine();
            sb.AppendLine($"ShipRequests imported: {summary.ShipRequestsImported:N0}");
            sb.AppendLine($"SLC records re-linked: {summary.SLCHeadersFixed:N0}");
            sb.AppendLine($"Conflicts (SLC untouched): {summary.Conflicts:N0}");
            sb.AppendLine($"Skipped (already imported): {summary.Skipped:N0}");
            sb.AppendLine($"Not Completed (ignored): {summary.NotCompleted:N0}");
            if (summary.TruncatedValues > 0)
                sb.AppendLine($"Text values truncated to fit 2026 columns: {summary.TruncatedValues:N0}");

            if (summary.TableCounts.Count > 0)
            {
                sb.AppendLine();
                // Sorted by target table name so the output order is stable.
                foreach (var t in summary.TableCounts.OrderBy(t => t.TargetTable))
                    sb.AppendLine($"{t.TargetTable}: {t.ImportedRows:N0} inserted, {t.UpdatedRows:N0} re-linked");
            }

            if (!string.IsNullOrEmpty(summary.Error))
            {
                sb.AppendLine();
                sb.AppendLine("Error: " + summary.Error);
                sb.AppendLine("Rows committed before the error are kept; the next import skips them.");
            }

            // The same text goes to the log pane, so it can still be saved after the dialog is
            // closed.
            AppendLog(sb.ToString());
            EvlaViaMessageBox.Show(sb.ToString(), "Import SQLite History", MessageBoxButton.OK,
                summary.Status == "Completed" ? MessageBoxImage.Information : MessageBoxImage.Error);
        }

        private void RefreshImports(long? selectImportId = null)
        {
            // RefreshHistoryAsync itself runs synchronously; here it is run on a thread-pool
            // thread.
            System.Threading.Tasks.Task.Run(() => RefreshHistoryAsync(selectImportId));
        }

        private void RefreshHistoryAsync(long? selectImportId = null)
        {
            List<HistoryImportRun> history = null;
            string error = null;
            try
            {
                // The database read runs on the calling background thread, not the UI thread.
                history = new HistoryImportUndoManager(context.SqlConnectionString).GetHistory();
            }
            catch (Exception ex)
            {
                error = ex.Message;
                LogHelper.LogMessage("SQLite History Import: could not load history: " + ex.Message, "", "RefreshHistoryAsync");
            }

            Dispatcher.Invoke(() =>
            {
                // On failure the status shows unknown and the error goes to the log instead of a
                // dialog.
                if (history == null)
                {
                    runAutoStatus.Text = "unknown";
                    AppendLog("Could not load import history: " + error);
                    return;
                }
                BindHistory(history, selectImportId);
            });
        }

        private void BindHistory(List<HistoryImportRun> history, long? selectImportId)
        {
            dgHistory.ItemsSource = history;

            // Selects a run only when the requested id is found; otherwise the selection is
            // cleared.
            var selected = selectImportId.HasValue ? history.FirstOrDefault(i => i.Id == selectImportId.Value) : null;
            dgHistory.SelectedItem = selected;
            if (selected != null)
                dgHistory.ScrollIntoView(selected);

            // Both lookups take the first matching run for this PC in the order GetHistory
            // returns. lastDone counts only statuses listed in HistoryImportStatus.Done, and the
            // date falls back to StartedAt when CompletedAt is null.
            var lastDone = history.FirstOrDefault(i => i.PCId == context.PCId && HistoryImportStatus.Done.Contains(i.Status));
            var lastAttempt = history.FirstOrDefault(i => i.PCId == context.PCId);
            if (lastDone != null)
                runAutoStatus.Text = string.Format("Done (#{0} {1} {2:yyyy-MM-dd HH:mm}, {3})", lastDone.Id, lastDone.Status, lastDone.CompletedAt ?? lastDone.StartedAt, lastDone.TriggeredBy);
            else if (lastAttempt != null)
                runAutoStatus.Text = string.Format("Pending, retried on next start (last: #{0} {1})", lastAttempt.Id, lastAttempt.Status);
            else
                runAutoStatus.Text = "Pending, runs on next start";
        }

        private void StartWorker(Func<BackgroundWorker, object> work, Action<object> onSuccess)
        {
            // A new worker per call, so handlers are never added twice to the same worker.
            worker = new BackgroundWorker { WorkerReportsProgress = true };
            progressBar.Value = 0;
            txtPercent.Text = "0%";
            txtProgressMessage.Text = string.Empty;
            SetBusy(true);

            // Passes the worker itself so work can call ReportProgress; whatever work returns
            // becomes e.Result.
            worker.DoWork += (s, e) => { e.Result = work((BackgroundWorker)s); };
            worker.ProgressChanged += Worker_ProgressChanged;
            worker.RunWorkerCompleted += (s, e) =>
            {
                // Busy is cleared first so the controls come back on both success and error.
                SetBusy(false);
                // An exception thrown in work arrives here as e.Error. Reading e.Result would
                // rethrow it, so this branch returns before onSuccess runs.
                if (e.Error != null)
                {
                    // After a failure the history is reloaded, since the failed run may already be
                    // recorded.
                    ShowPanel(pnlIntro);
                    RefreshImports();
                    AppendLog("ERROR: " + e.Error.Message);
                    LogHelper.LogMessage("SQLite History Import: " + e.Error.Message + Environment.NewLine + e.Error.StackTrace, "", "StartWorker");
                    EvlaViaMessageBox.Show(e.Error.Message, "Import SQLite History", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // Exceptions from onSuccess are logged and shown instead of escaping the event
                // handler; the panel stays as it was.
                try
                {
                    onSuccess(e.Result);
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "StartWorker");
                    EvlaViaMessageBox.Show(ex.Message, "Import SQLite History", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };
            worker.RunWorkerAsync();
        }

        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Progress reports without a HistoryImportProgress state are ignored.
            if (!(e.UserState is HistoryImportProgress progress)) return;
            // Log lines go only to the log and leave the progress bar unchanged.
            if (progress.IsLogLine)
            {
                AppendLog(progress.Message);
                return;
            }
            progressBar.Value = e.ProgressPercentage;
            txtPercent.Text = e.ProgressPercentage + "%";
            // An empty or null Phase keeps the previous phase text.
            if (!string.IsNullOrEmpty(progress.Phase)) txtPhase.Text = progress.Phase;
            txtProgressMessage.Text = progress.Message;
        }

        /// <summary>
        /// Touches lstLog, so it must run on the UI thread; callers reach it through
        /// Dispatcher.Invoke or the worker's events.
        /// </summary>
        private void AppendLog(string line)
        {
            logLines.Add(line);
            lstLog.Items.Add(line);
            lstLog.ScrollIntoView(line);
        }

        private void BtnSaveLog_Click(object sender, RoutedEventArgs e)
        {
            // context?.AID allows a null context, in which case the file name has an empty AID
            // part.
            var dialog = new SaveFileDialog { Filter = "Text (*.txt)|*.txt", FileName = $"SQLiteHistoryImport_{context?.AID}_{DateTime.Now:yyyyMMdd_HHmm}.txt" };
            if (dialog.ShowDialog() == true)
                File.WriteAllLines(dialog.FileName, logLines);
        }

        private void SetBusy(bool busy)
        {
            // OverrideCursor applies to the whole application, not just this control.
            System.Windows.Input.Mouse.OverrideCursor = busy ? System.Windows.Input.Cursors.AppStarting : null;
            btnBrowse.IsEnabled = !busy;
            btnAnalyze.IsEnabled = !busy;
            btnExportPreview.IsEnabled = !busy;
            btnSaveLog.IsEnabled = !busy;
            txtSourceFile.IsEnabled = !busy;
            // After an import, this runs before onSuccess clears the preview, so it can re-enable
            // Start briefly. RunImport's handler therefore disables Start again itself.
            btnStart.IsEnabled = !busy && preview != null && preview.ToImport > 0;
        }

        private void ResetPreview()
        {
            preview = null;
            btnStart.IsEnabled = false;
            ShowPanel(pnlIntro);
        }

        /// <summary>
        /// Exactly one of the three panels is visible; passing any other element hides all three.
        /// </summary>
        private void ShowPanel(FrameworkElement panel)
        {
            pnlIntro.Visibility = panel == pnlIntro ? Visibility.Visible : Visibility.Collapsed;
            pnlPreview.Visibility = panel == pnlPreview ? Visibility.Visible : Visibility.Collapsed;
            pnlProgress.Visibility = panel == pnlProgress ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
