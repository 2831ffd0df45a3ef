/*
 * Lists, restores, deletes and uploads backups, and draws them in three grids. One grid holds
 * local backups read through BackupRestoreRepository. The other two hold the customer's backups:
 * BackupHelper returns them as JSON, and the code splits them into site and general lists. The
 * Loaded handler binds parentWindow and loadingControl to the host window and then fills the grids
 * on a BackgroundWorker. Each load method sets ItemsSource through the Dispatcher, so it can run
 * on either thread. Each list is padded with placeholder rows whose Id is -1, which the row
 * handlers ignore, so every grid shows at least a fixed number of rows.
 */
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Backup;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for BackupRestoreControl.xaml
    /// </summary>
    public partial class BackupRestoreControl : UserControl
    {
        #region Private variables
        /// <summary>
        /// Loaded replaces this with the host window's btnSave image and hides it, so the save
        /// button does not show on this page.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Loaded replaces this default instance with the host window's adorner named
        /// "loadingControl". The handlers toggle IsAdornerVisible on it while work runs. If Loaded
        /// returns early because there is no window, the handlers keep using this unattached
        /// instance.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Set in Loaded. imgExpand_MouseDown uses it to find the host's controls and to read the
        /// window height.
        /// </summary>
        Window parentWindow = null;
        /// <summary>
        /// Hold the host window's position as read in Loaded.
        /// </summary>
        double left, top;
        #endregion

        #region Constructor and destructor
        public BackupRestoreControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event handlers

        /// <summary>
        /// The FindName results are cast with "as", so a missing name gives null, and the next use
        /// of it throws. The outer catch only logs that exception; it shows the user nothing.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                parentWindow = Window.GetWindow(this);
                if (null == parentWindow)
                {
                    return;
                }

                Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
                loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
                img = parentWindow.FindName("btnSave") as Image;
                img.Visibility = System.Windows.Visibility.Hidden;

                lblPageTitle.Content = "Backup Restore";

                left = parentWindow.Left;
                top = parentWindow.Top;
                                
                // Both loads run off the UI thread. Exceptions are caught inside DoWork and shown
                // through the Dispatcher, so RunWorkerCompleted still hides the adorner and
                // re-enables the two grids it disabled.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += (o, ea) =>
                {
                    try
                    {
                        LoadData();
                        LoadCustomerBackups();
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage(ex.ToString(), "", "UserControl_Loaded");
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                };
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    loadingControl.IsAdornerVisible = false;
                    BackupDataGrid.IsEnabled = CustomerBackupDataGrid.IsEnabled = true; ;
                };

                // The adorner is shown and the two grids are disabled before the worker starts, so
                // their rows cannot be clicked while ItemsSource is being replaced.
                loadingControl.IsAdornerVisible = true;
                BackupDataGrid.IsEnabled = CustomerBackupDataGrid.IsEnabled = false;

                worker.RunWorkerAsync();                
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "UserControl_Loaded");
            }
        }

        /// <summary>
        /// Builds a fresh list on each call from every repository backup. Dates are formatted as
        /// two-digit month/day/year with 12-hour time and AM/PM. The whole ItemsSource is then
        /// replaced.
        /// </summary>
        private void LoadData()
        {
            BackupRestoreRepository obj = new BackupRestoreRepository();
            List<BackupModel> lstBackup = new List<BackupModel>();
            foreach (var item in obj.GetAllBackups())
            {
                lstBackup.Add(new BackupModel()
                {
                    Id = item.Id,
                    Name = item.Name,
                    Notes = item.Notes,
                    Version = item.Version,
                    CreatedDateStr = string.Format("{0:MM/dd/yy hh:mm tt}", item.CreatedDate)
                });
            }

            // Pads the list to a minimum of 8 rows. For example, with 3 backups the loop runs j =
            // 1..5 and adds 5 blank rows with Id -1; with 8 or more backups it adds none.
            int i = lstBackup.Count;
            if (i < 8)
            {
                for (int j = 1; j <= (8 - i); j++)
                {
                    lstBackup.Add(new BackupModel() { Id = -1, Name = "", Notes = "", Version = "", CreatedDateStr = "" });
                }
            }

            // The grid belongs to the UI thread, so the assignment is marshalled there. When
            // called from the UI thread, Invoke runs it inline.
            Dispatcher.Invoke(new Action(() =>
            {
                BackupDataGrid.ItemsSource = lstBackup;
            }));            
        }

        private void LoadCustomerBackups()
        {
            // If the call does not succeed, the method returns and leaves both customer grids as
            // they were.
            var result = new BackupHelper().GetConfigurationSettings(EvlaVia.Configuration.Config.License.CustomerId);
            if(!result.IsSucceeded)
            {
                return;
            }

            // result.Message carries a JSON array of backups. CreatedDateStr is recomputed from
            // CreatedDate so it uses the same format as the local grid.
            var lstBackup = JsonConvert.DeserializeObject<List<BackupModel>>(result.Message.ToString());
            foreach(var item in lstBackup)
            {
                item.CreatedDateStr = string.Format("{0:MM/dd/yy hh:mm tt}", item.CreatedDate);
            }

            // A backup with a blank BackupType goes into both lists. Otherwise it goes into the
            // site list only when its type matches the Site enum name, and into the general list
            // only when it matches Configurations.
            List<BackupModel> lstSiteBackups = lstBackup
                    .Where(p => string.IsNullOrWhiteSpace(p.BackupType) || p.BackupType == BackupType.Site.ToString()).ToList();
            List<BackupModel> lstGeneralBackups = lstBackup
                    .Where(p => string.IsNullOrWhiteSpace(p.BackupType) || p.BackupType == BackupType.Configurations.ToString()).ToList();

            // Each customer list is padded to 25 rows. For example, 10 site backups get 15
            // placeholder rows with Id -1.
            int i = lstSiteBackups.Count;
            if (i < 25)
            {
                for (int j = 1; j <= (25 - i); j++)
                {
                    lstSiteBackups.Add(new BackupModel() { Id = -1, Name = "", Notes = "", Version = "", CreatedDateStr = "" });
                }
            }

            Dispatcher.Invoke(new Action(() =>
            {
                CustomerBackupDataGrid.ItemsSource = lstSiteBackups;
            }));

            i = lstGeneralBackups.Count;
            if (i < 25)
            {
                for (int j = 1; j <= (25 - i); j++)
                {
                    lstGeneralBackups.Add(new BackupModel() { Id = -1, Name = "", Notes = "", Version = "", CreatedDateStr = "" });
                }
            }

            Dispatcher.Invoke(new Action(() =>
            {
                GeneralBackupDataGrid.ItemsSource = lstGeneralBackups;
            }));
        }

        /// <summary>
        /// The local grid is reloaded after the AddBackupWindow dialog closes, whatever its result.
        /// LoadData's exceptions are not caught in DoWork here. BackgroundWorker passes them as
        /// ea.Error, which is logged and shown on the UI thread.
        /// </summary>
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AddBackupWindow dg = new AddBackupWindow();
            dg.ShowDialog();

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                LoadData();
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                BackupDataGrid.IsEnabled = true;
                if (ea.Error != null)
                {
                    LogHelper.LogMessage(ea.Error.ToString(), "", "imgAdd_MouseDown");
                    EvlaViaMessageBox.Show(ea.Error.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            };

            loadingControl.IsAdornerVisible = true;
            BackupDataGrid.IsEnabled = false;

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// The steps run in order: confirm the mode when it is not PC, then ask for a password when
        /// configuration access is not already granted, then check the row. A click on a
        /// placeholder row can therefore still prompt for both before it is ignored.
        /// </summary>
        private void imgRestore_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
                {
                    // Confirmation for SERVER and WORKGROUP mode
                    if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + " Mode within this " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    {
                        return;
                    }
                }

                if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
                {
                    PasswordProtectionWindow dg = new PasswordProtectionWindow("CustomerCofig");
                    var value = dg.ShowDialog();

                    if (!value.Value)
                    {
                        return;
                    }
                }

                BackupModel backup = (sender as Image).DataContext as BackupModel;
                // Rows with Id -1 are padding. Id 0 is skipped here too.
                if (backup.Id == -1 || backup.Id == 0)
                {
                    return;
                }

                // The restore runs inside the modal ProgressWindow, which gets the backup id as a
                // string. Custom2 is "False" here and "True" in imgSiteRestore_MouseDown, which is
                // all that tells the two calls apart.
                ProgressWindow dg1 = new ProgressWindow()
                {
                    Type = ProgressBarType.Restore,
                    Custom1 = backup.Id.ToString(),
                    Custom2 = bool.FalseString
                };

                // A null dialog result counts as failure through GetValueOrDefault, so the success
                // message shows only on true.
                var isSucceeded = dg1.ShowDialog();

                BackupDataGrid.IsEnabled = CustomerBackupDataGrid.IsEnabled = true;

                if(isSucceeded.GetValueOrDefault())
                {
                    EvlaViaMessageBox.Show("Backup has been restored.");
                }                
            }
            catch (Exception ex)
            {
                // This handler already runs on the UI thread, so Invoke runs the message box
                // inline. Unlike the site restore, the exception is not logged.
                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
        }

        /// <summary>
        /// Placeholder rows return before the confirmation. A row with Id 0 gets the confirmation
        /// but nothing is deleted.
        /// </summary>
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var backup = (sender as Image).DataContext as BackupModel;
            if (backup.Id == -1)
            {
                return;
            }

            if (EvlaViaMessageBox.Show("Are you sure you want to delete this backup?", "Delete Backup", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            if (backup.Id != 0)
            {
                BackgroundWorker worker = new BackgroundWorker();
                // The delete and the reload both run on the worker. Their exceptions are logged
                // and shown inside DoWork, so RunWorkerCompleted always re-enables the local grid.
                worker.DoWork += (o, ea) =>
                {
                    try
                    {
                        BackupRestoreRepository obj = new BackupRestoreRepository();
                        obj.DeleteBackup(backup.Id);
                        LoadData();                     
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage(ex.ToString(), "", "imgDelete_MouseDown");
                        Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                };
                worker.RunWorkerCompleted += (o, ea) =>
                {
                    loadingControl.IsAdornerVisible = false;
                    BackupDataGrid.IsEnabled = true;
                };

                loadingControl.IsAdornerVisible = true;
                BackupDataGrid.IsEnabled = false;

                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Sends a local backup row to UploadConfigurationWindow. When the dialog returns true,
        /// both customer grids are reloaded on the UI thread with no adorner. LoadCustomerBackups'
        /// Invoke calls then run inline.
        /// </summary>
        private void imgUpload_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var backup = (sender as Image).DataContext as BackupModel;
            if (backup.Id == -1)
            {
                return;
            }
            
            UploadConfigurationWindow dg = new UploadConfigurationWindow(backup);
            if (dg.ShowDialog().Value)
            {
                LoadCustomerBackups();
            }
        }

        /// <summary>
        /// Uses the same confirmation and password steps as imgRestore_MouseDown. Here only Id -1
        /// is skipped, and only the ProgressWindow part is inside the try, so exceptions from the
        /// earlier prompts are not caught by this handler.
        /// </summary>
        private void imgSiteRestore_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                // Confirmation for SERVER and WORKGROUP mode
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + " Mode within this " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow dg = new PasswordProtectionWindow("CustomerCofig");
                var value = dg.ShowDialog();

                if (!value.Value)
                {
                    return;
                }
            }

            BackupModel backup = (sender as Image).DataContext as BackupModel;
            if (backup.Id == -1)
            {
                return;
            }

            try
            {
                ProgressWindow dg1 = new ProgressWindow()
                {
                    Type = ProgressBarType.Restore,
                    Custom1 = backup.Id.ToString(),
                    Custom2 = bool.TrueString
                };

                var isSucceeded = dg1.ShowDialog();

                // All three grids are re-enabled after the dialog closes.
                BackupDataGrid.IsEnabled = CustomerBackupDataGrid.IsEnabled = GeneralBackupDataGrid.IsEnabled = true;

                if (isSucceeded.GetValueOrDefault())
                {
                    EvlaViaMessageBox.Show("Backup has been restored.");
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "imgSiteRestore_MouseDown");
                EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Deletes a customer backup by Id through BackupHelper. The whole response is handled in
        /// one Dispatcher.Invoke, so LoadCustomerBackups, including its BackupHelper call, runs on
        /// the UI thread while the worker waits on Invoke.
        /// </summary>
        private void imgGeneralBackupDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var backup = (sender as Image).DataContext as BackupModel;
            if (backup.Id == -1)
            {
                return;
            }

            if (EvlaViaMessageBox.Show("Are you sure you want to delete this backup?", "Delete Backup", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                try
                {
                    BackupHelper helper = new BackupHelper();
                    var apiResult = helper.DeleteConfigurationSettings(backup.Id);

                    Dispatcher.Invoke(new Action(() =>
                    {
                        // The API's message is shown on both success and failure. The customer
                        // grids are refreshed only on success.
                        if (apiResult.IsSucceeded)
                        {
                            LoadCustomerBackups();
                            EvlaViaMessageBox.Show(apiResult.Message.ToString());
                        }
                        else
                        {
                            EvlaViaMessageBox.Show(apiResult.Message.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }));

                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", "imgGeneralBackupDelete_MouseDown");
                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                }
            };
            // DoWork catches its own exceptions, so this always runs and re-enables the general
            // grid.
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                GeneralBackupDataGrid.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            GeneralBackupDataGrid.IsEnabled = false;

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// The image Tag has the form "&lt;Section&gt;-&lt;State&gt;". For example, "Site-Expand"
        /// splits into ["Site", "Expand"]; expanding sets it to "Site-Collapsed". Any state other
        /// than "Expand" takes the restore branch. A Tag without '-' makes imgTag[1] throw.
        /// </summary>
        private void imgExpand_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Image img = sender as Image;

            string[] imgTag = img.Tag.ToString().Split('-');
            if (imgTag[1] == "Expand")
            {
                img.Tag = imgTag[0] + "-Collapsed";
                img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/slc-collapse.png"));
                img.ToolTip = "Back to normal view";

                // Hide local backup
                spLocalBackup.Visibility = System.Windows.Visibility.Collapsed;
                (parentWindow.FindName("tabSupport") as Control).Visibility = System.Windows.Visibility.Collapsed;
                (parentWindow.FindName("gridLogo") as Grid).Visibility = System.Windows.Visibility.Collapsed;
                (parentWindow.FindName("spContainer") as StackPanel).Margin = new Thickness(10, 10, 10, 10);

                // The expanded grid's height is the window height minus 232. For example, an
                // 800-pixel window gives a 568-pixel site grid. The other customer section is
                // hidden.
                if (imgTag[0] == "Site")
                {
                    spGeneralBackup.Visibility = System.Windows.Visibility.Collapsed;
                    CustomerBackupDataGrid.Height = parentWindow.Height - 232;
                }
                else if (imgTag[0] == "General")
                {
                    spSiteBackup.Visibility = System.Windows.Visibility.Collapsed;
                    GeneralBackupDataGrid.Height = parentWindow.Height - 232;
                }
            }
            else
            {
                // Restoring puts back the 145 top margin, the host's tab and logo, and the local
                // panel, and resets the expanded grid to 120 pixels.
                img.Tag = imgTag[0] + "-Expand";
                img.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/expand.png"));
                img.ToolTip = "Expand";

                // Show local backup
                spLocalBackup.Visibility = System.Windows.Visibility.Visible;
                (parentWindow.FindName("tabSupport") as Control).Visibility = System.Windows.Visibility.Visible;
                (parentWindow.FindName("gridLogo") as Grid).Visibility = System.Windows.Visibility.Visible;
                (parentWindow.FindName("spContainer") as StackPanel).Margin = new Thickness(10, 145, 10, 10);

                if (imgTag[0] == "Site")
                {
                    spGeneralBackup.Visibility = System.Windows.Visibility.Visible;
                    CustomerBackupDataGrid.Height = 120;
                }
                else if (imgTag[0] == "General")
                {
                    spSiteBackup.Visibility = System.Windows.Visibility.Visible;
                    GeneralBackupDataGrid.Height = 120;
                }
            }
        }

        /// <summary>
        /// After confirmation, opens ImportBackupWindow. When it returns true, the local grid is
        /// reloaded on the UI thread, so the grid's ItemsSource is set inline.
        /// </summary>
        private void imgImport_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaMessageBox.Show("This import utility is intended to migrate data from the previous SQLite backup to SQL Server." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
            {
                return;
            }

            ImportBackupWindow dg = new ImportBackupWindow();
            if (dg.ShowDialog().Value)
            {
                LoadData();
            }
        }

        /// <summary>
        /// After the warning, opens ConfigModeWindow with true. Its dialog result is not used and
        /// nothing is reloaded afterwards.
        /// </summary>
        private void imgEditConfig_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaMessageBox.Show("Warning: This is a critical configuration setting. Make changes only if you fully understand the system-wide impact." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
            {
                return;
            }

            ConfigModeWindow dg = new ConfigModeWindow(true);
            dg.ShowDialog();
            
        }
        #endregion
    }
}
