/*
 * Modal progress dialog that runs one long job on a BackgroundWorker, chosen by Type, and then
 * acts on the result. The caller sets Type and the Custom1–Custom4 strings before showing the
 * window. Window_Loaded starts the worker. Worker_DoWork hands the strings to the manager for that
 * Type. ProgressChanged moves the bar and label, and RunWorkerCompleted opens the next screen,
 * starts the updater or sets DialogResult, then always closes the window. Errors in the job are
 * logged, shown, and recorded in HasErrors for the completion step.
 */
using System;
using System.ComponentModel;
using System.Windows;

using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers.AutoUpdater;
using EvlaVia.Library;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Windows
{
    public partial class ProgressWindow : Window
    {
        private bool isLicenseActivated;
        private ProgressBarType type;
        private ShipRequest shipRequest = new ShipRequest();
        /// <summary>
        /// Meaning depends on Type: BulkShipment uses Custom1 as the formula name. CrossBorder uses
        /// Custom1 and Custom2 as start and end dates. SLCDataMigration uses all four as the target
        /// server settings. ImportBackup uses Custom1 as the backup ids. Restore uses Custom1 as
        /// the backup id and Custom2 as the cloud flag.
        /// </summary>
        private string custom1 = "";
        private string custom2 = "";
        private string custom3 = "";
        private string custom4 = "";
        /// <summary>
        /// Written on the worker thread and read in Worker_RunWorkerCompleted, which runs only
        /// after DoWork has finished.
        /// </summary>
        private bool HasErrors = false;

        public bool IsLicenseActivated
        {
            get { return isLicenseActivated; }
            set { isLicenseActivated = value; }
        }
        public ProgressBarType Type
        {
            get { return type; }
            set { type = value; }
        }
        public ShipRequest ShipRequest
        {
            get { return shipRequest; }
            set { shipRequest = value; }
        }
        public string Custom1
        {
            get { return custom1; }
            set { custom1 = value; }
        }
        public string Custom2
        {
            get { return custom2; }
            set { custom2 = value; }
        }
        public string Custom3
        {
            get { return custom3; }
            set { custom3 = value; }
        }
        public string Custom4
        {
            get { return custom4; }
            set { custom4 = value; }
        }

        /// <summary>
        /// Set only after StartImport returns without throwing, so callers can inspect the finished
        /// import.
        /// </summary>
        public BackupImportManager BackupImport { get; private set; }

        public ProgressWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Restore and ImportBackup get their own captions; other types keep the text defined in
        /// the markup. Starting the worker here means Type and the Custom values must be set before
        /// the window loads.
        /// </summary>
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Topmost = true;
            if (Type == ProgressBarType.Restore)
            {
                Title = "Restoring backup...";
                lblLoadingText.Content = "Preparing restore...";
            }
            else if (Type == ProgressBarType.ImportBackup)
            {
                Title = "Importing backups...";
                lblLoadingText.Content = "Preparing import...";
            }
            RunBackgroundWorker();
        }

        private void RunBackgroundWorker()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.ProgressChanged += Worker_ProgressChanged;
            worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
            // Without this, ReportProgress calls from the managers would throw instead of raising
            // ProgressChanged.
            worker.WorkerReportsProgress = true;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on a thread-pool thread. Exceptions are caught here, so the completion handler
        /// relies on HasErrors rather than e.Error. A Type with no branch does nothing, and the
        /// window simply closes.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (Type == ProgressBarType.Seed)
                {
                    var manager = new EvlaVia.Library.Seed();
                    manager.StartSeeding(sender as BackgroundWorker);
                }
                else if (Type == ProgressBarType.AutoUpdater)
                {
                    EvlaVia.Library.AutoUpdater autoUpdater = new EvlaVia.Library.AutoUpdater();
                    autoUpdater.Version = UI.Helpers.AppUtility.GetRunningVersion();

                    // This result becomes the first argument passed to the updater executable
                    // after completion.
                    e.Result = autoUpdater.StartAutoUpdate(sender as BackgroundWorker);
                }
                else if (Type == ProgressBarType.BulkShipment)
                {
                    var manager = new BulkShipmentManager();
                    manager.ShipRequest = shipRequest;
                    manager.FormulaName = custom1;
                    manager.StartShipmentConsolidation(sender as BackgroundWorker);
                }
                else if (Type == ProgressBarType.CrossBorder)
                {
                    var manager = new CrossBorderManager();
                    manager.ShipRequest = shipRequest;
                    manager.StartDate = custom1;
                    manager.EndDate = custom2;
                    manager.StartConsolidation(sender as BackgroundWorker);
                }
                else if (Type == ProgressBarType.SLCDataMigration)
                {
                    var manager = new SLCDataMigrationManager();
                    manager.TargetServerName = custom1;
                    manager.TargetAuthentication = custom2;
                    manager.TargetUsername = custom3;
                    manager.TargetPassword = custom4;
                    manager.StartMigration(sender as BackgroundWorker);
                }
                else if (Type == ProgressBarType.ImportBackup)
                {
                    var manager = new BackupImportManager();
                    manager.BackupIds = custom1;
                    manager.StartImport(sender as BackgroundWorker);
                    this.BackupImport = manager;
                }
                else if (Type == ProgressBarType.Restore)
                {
                    var manager = new BackupRestoreManager();
                    // A non-numeric Custom1 throws here, and the error is caught below with
                    // HasErrors set.
                    manager.BackupId = Convert.ToInt64(custom1);
                    // Ordinal comparison with "True": "True" enables cloud restore, while "true"
                    // does not.
                    manager.IsCloudBackup = custom2 == bool.TrueString;
                    manager.StartRestore(sender as BackgroundWorker);
                }
                else if (Type == ProgressBarType.ProgramExit)
                {
                    var manager = new ProgramExitManager();
                    manager.ExecuteProgramExitFormulas(sender as BackgroundWorker);
                }
            }
            catch (Exception ex)
            {
                HasErrors = true;
                LogHelper.LogMessage(ex.ToString());
                // The message box must be shown on the UI thread. Invoke blocks the worker until
                // it is dismissed.
                this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
            }


        }

        /// <summary>
        /// Runs on the UI thread. The finally block closes the window in every case, including the
        /// AutoUpdater early return.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                pbStatus.Value = pbStatus.Maximum;

                if (IsLicenseActivated)
                {
                    EvlaViaMessageBox.Show("License is successfully activated.");
                }
                if (Type == ProgressBarType.Seed)
                {
                    // Hidden first so the login or workstation screen appears while this window
                    // waits for the Close in finally.
                    this.Hide();

                    var carrierManager = new CarrierManager();
                    carrierManager.InitializeAndAutoStartCarriersApp();

                    if (Config.License.CustomerSetting.IsAuthenticationRequired)
                    {
                        var loginWorkstationWindow = new Workstation.LoginWorkstationWindow();
                        loginWorkstationWindow.Show();
                    }
                    else
                    {
                        var erpManager = new ERPManager();
                        erpManager.ShowWorkstationScreenDialog();
                    }

                    var formulaConversion = new EvlaVia.Library.FormulaConversion();
                    formulaConversion.Convert();
                }
                else if (Type == ProgressBarType.AutoUpdater)
                {
                    if (HasErrors)
                    {
                        return;
                    }
                    string autoUpdaterFile = System.IO.Path.Combine(AutoUpdaterHelper.EvlaViaAutoUpdaterFolder, "EvlaVia.AutoUpdater.exe");
                    string originalFolder = AppDomain.CurrentDomain.BaseDirectory;
                    // Spaces in the folder paths become "~", so "C:\Program Files\App\" is passed
                    // as "C:\Program~Files\App\" and each path stays one argument.
                    string argument = e.Result.ToString() + " " + AutoUpdaterHelper.EvlaViaTempFolder.Replace(" ", "~") + " " + originalFolder.Replace(" ", "~") + " EvlaVia.UI.exe";

                    System.Diagnostics.Process.Start(autoUpdaterFile, argument);
                }
                else if (Type == ProgressBarType.BulkShipment
                    || Type == ProgressBarType.CrossBorder
                    || Type == ProgressBarType.SLCDataMigration
                    || Type == ProgressBarType.Restore
                    || Type == ProgressBarType.ImportBackup)
                {
                    // WPF allows DialogResult only on a window opened with ShowDialog, so these
                    // types must be shown modally.
                    if (HasErrors)
                    {
                        DialogResult = false;
                    }
                    else
                    {
                        DialogResult = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                Close();
            }
        }

        /// <summary>
        /// Applies the percentage and, when one is given, the status text sent by the manager's
        /// ReportProgress.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

            if (pbStatus.Value != e.ProgressPercentage)
            {
                pbStatus.Value = e.ProgressPercentage;
            }

            if (e.UserState != null)
            {
                lblLoadingText.Content = e.UserState;
            }
        }

        private void Window_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove is valid only while the left button is pressed.
            if (e.ButtonState == System.Windows.Input.MouseButtonState.Pressed)
            {
                DragMove();
            }
        }
    }
}
