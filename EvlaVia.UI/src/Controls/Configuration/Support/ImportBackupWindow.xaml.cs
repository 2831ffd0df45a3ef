/*
 * Lets the user pick stored SQLite backups and hands their Ids to a ProgressWindow for import.
 * When the window loads, a BackgroundWorker reads all backups into BackupModel rows and pads them
 * with Id -1 placeholders up to eight rows. The completion handler then copies those rows into the
 * Backups collection that the grid shows. Selection lives in each model's BooleanFlag: the header
 * and row check boxes set it, and the Extract button is visible only while at least one real
 * backup is selected. Extract sends the comma-joined Ids to the progress window and closes this
 * window with true only when that dialog returns true.
 */
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Repository.SQLite;
using EvlaVia.Helpers;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    public partial class ImportBackupWindow : Window
    {
        /// <summary>
        /// Grid source, refilled only in the worker's completion handler; placeholder rows carry Id
        /// -1.
        /// </summary>
        ObservableCollection<BackupModel> Backups = new ObservableCollection<BackupModel>();

        public ImportBackupWindow()
        {
            this.InitializeComponent();
        }

        private List<BackupModel> SelectedBackups()
        {
            // Id > 0 drops placeholder rows, so a flagged padding row is never counted or
            // imported.
            return Backups.Where(p => p.BooleanFlag && p.Id > 0).ToList();
        }

        private void ShowOrHideExtractButton()
        {
            btnExtract.Visibility = (SelectedBackups().Count == 0) ? Visibility.Collapsed : Visibility.Visible;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // Select-all sets every real row to the header's state, while placeholder rows always
            // end up false.
            foreach (BackupModel model in Backups)
                model.BooleanFlag = checkBox.IsChecked.Value && model.Id > 0;

            ShowOrHideExtractButton();
            // Refresh makes the grid re-read the flags, so the row check boxes show the new state.
            BackupDataGrid.Items.Refresh();
        }

        private void chkSelect_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            BackupModel Backup = (sender as CheckBox).DataContext as BackupModel;
            // The row flag is set even for placeholders, but SelectedBackups still filters those
            // out.
            Backup.BooleanFlag = checkBox.IsChecked.Value;

            ShowOrHideExtractButton();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadSQLiteLocalBackups();
        }

        private void LoadSQLiteLocalBackups()
        {
            BackgroundWorker worker = new BackgroundWorker();

            // Filled on the worker thread and read only in RunWorkerCompleted, after DoWork has
            // finished.
            List<BackupModel> lstBackups = new List<BackupModel>();

            worker.DoWork += new DoWorkEventHandler(delegate (object o, DoWorkEventArgs ea)
            {
                BackupRestoreRepository_SQLite repo = new BackupRestoreRepository_SQLite();
                List<EvlaVia.Configuration.Entities.SQLite.Backup_SQLite> items = repo.GetAllBackups();

                foreach (EvlaVia.Configuration.Entities.SQLite.Backup_SQLite item in items)
                {
                    // CreatedDateStr uses a two-digit month, day and year with 12-hour time and
                    // AM/PM.
                    lstBackups.Add(new BackupModel()
                    {
                        Id = item.Id,
                        Name = item.Name,
                        Notes = item.Notes,
                        Version = item.Version,
                        CreatedDate = item.CreatedDate,
                        CreatedDateStr = string.Format("{0:MM/dd/yy hh:mm tt}", item.CreatedDate)
                    });
                }

                int existingBackups = lstBackups.Count;
                // Pads the grid to eight rows: for example, 3 backups give 5 placeholder rows, and
                // 8 or more backups give none.
                if (existingBackups < 8)
                {
                    for (int i = 1; i <= (8 - existingBackups); i++)
                    {
                        lstBackups.Add(new BackupModel()
                        {
                            Id = -1,
                            Name = "",
                            Notes = "",
                            Version = "",
                            CreatedDateStr = "",
                        });
                    }
                }
            });

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(delegate (object o, RunWorkerCompletedEventArgs ea)
            {
                // Runs on both success and error, so the grid is always unlocked and the loading
                // adorner hidden.
                loadingControl.IsAdornerVisible = false;
                BackupDataGrid.IsEnabled = true;

                // On error the Backups collection is left as it was and ItemsSource is not
                // assigned.
                if (ea.Error != null)
                {
                    LogHelper.LogMessage(ea.Error.ToString(), "", "LoadSQLiteLocalBackups");
                    EvlaViaMessageBox.Show(ea.Error.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else
                {
                    Backups.Clear();
                    foreach (BackupModel model in lstBackups)
                        Backups.Add(model);

                    BackupDataGrid.ItemsSource = Backups;
                }
            });

            // Set before RunWorkerAsync so the grid stays locked while the repository is read.
            loadingControl.IsAdornerVisible = true;
            BackupDataGrid.IsEnabled = false;

            worker.RunWorkerAsync();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void btnExtract_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                List<BackupModel> selected = SelectedBackups();
                if (selected.Count == 0)
                    return;

                ProgressWindow progressWindow = new ProgressWindow();
                progressWindow.Type = Common.Enums.ProgressBarType.ImportBackup;
                // Selected Ids 4 and 9 become "4,9".
                progressWindow.Custom1 = string.Join(",", selected.Select(p => p.Id));

                bool? dialogResult = progressWindow.ShowDialog();
                // If the import is cancelled or fails, this window stays open and the selection is
                // kept.
                if (dialogResult != true)
                {
                    return;
                }

                var manager = progressWindow.BackupImport;
                string successMessage = "Backups have been successfully imported.";
                // With ImportedCount 2 and SkippedCount 1 the message reads "2 backup(s) imported.
                // 1 skipped …"; a null manager or zero skipped shows the generic text.
                if (manager != null && manager.SkippedCount > 0)
                {
                    successMessage = $"{manager.ImportedCount} backup(s) imported. " +
                                   $"{manager.SkippedCount} skipped because a backup of the same name already exists.";
                }
                EvlaViaMessageBox.Show(successMessage);

                // The caller sees true only after a completed import.
                this.DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception during extraction is logged and shown, and the window stays open.
                LogHelper.LogMessage(ex.ToString(), "", "btnExtract_Click");
                EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
