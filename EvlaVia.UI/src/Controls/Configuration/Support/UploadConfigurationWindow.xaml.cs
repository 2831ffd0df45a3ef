/*
 * Uploads an existing local backup, chosen by the BackupModel the caller passes in, to the cloud
 * through BackupHelper. The Upload button repeats the shared-mode confirmation and the password
 * check, then a BackgroundWorker builds a new BackupModel: the name gets the customer site id
 * appended, blank notes get default text, the licence identifiers are copied, and the type is read
 * from the radio buttons on the UI thread. Its data rows are the repository's stored rows for the
 * source backup, plus the logo image as a base64 row when the file exists. DialogResult becomes
 * true only after a successful upload, and cancel or close set it false.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Backup;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for UploadConfigurationWindow.xaml.
    /// </summary>
    public partial class UploadConfigurationWindow : Window
    {
        /// <summary>
        /// The constructor replaces this instance with the caller's model, whose Id, Name, Notes
        /// and Version drive the upload; a null model fails inside the worker's try block and is
        /// reported as an error.
        /// </summary>
        BackupModel backupModel = new BackupModel();
        BackupHelper backupHelper = new BackupHelper();
        BackupRestoreRepository backupRestoreRepository = new BackupRestoreRepository();

        /// <summary>
        /// Initializes a new instance of the <see cref="UploadConfigurationWindow"/> class.
        /// </summary>
        /// <param name="backupModel">Backup model.</param>
        public UploadConfigurationWindow(BackupModel backupModel)
        {
            InitializeComponent();
            this.backupModel = backupModel;
        }

        /// <summary>
        /// Button cancel click.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">Event.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult to false tells the ShowDialog caller that nothing was uploaded;
            // WPF allows this only on a window opened with ShowDialog.
            DialogResult = false;
            Close();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Button Upload cilck to upload to cloud.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">Event.</param>
        private void btnUpload_Click(object sender, RoutedEventArgs e)
        {
            // Same gates as the add-backup dialog: a confirmation for non-PC modes, then a
            // password prompt unless configuration access is already granted.
            if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + " Mode within this " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow objPasswordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!objPasswordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                try
                {
                    BackupModel backup = new BackupModel();
                    // A source named "Weekly" with CustomerSiteId 7 is uploaded as "Weekly_7", so
                    // the uploaded name carries the site.
                    backup.Name = backupModel.Name + "_" + EvlaVia.Configuration.Config.License.CustomerPC.CustomerSiteId.ToString();
                    backup.Notes = backupModel.Notes;
                    backup.Version = backupModel.Version;
                    // Blank or whitespace notes are replaced by text naming this PC and, when the
                    // licence lists any customer site, the first site's name.
                    if (string.IsNullOrWhiteSpace(backupModel.Notes))
                    {
                        backup.Notes = "This is backup uploaded by " + EvlaVia.Configuration.Config.License.CustomerPC.PCName;
                        if (EvlaVia.Configuration.Config.License.CustomerSites.FirstOrDefault() != null)
                        {
                            backup.Notes += " and Customer site:" + EvlaVia.Configuration.Config.License.CustomerSites.FirstOrDefault().SiteName;
                        }
                    }

                    backup.CustomerId = EvlaVia.Configuration.Config.License.CustomerId;
                    backup.CustomerSiteId = EvlaVia.Configuration.Config.License.CustomerPC.CustomerSiteId;
                    backup.CustomerPC_Id = EvlaVia.Configuration.Config.License.CustomerPC.Id;

                    // The radio buttons can only be read on the UI thread; if neither one is
                    // checked, BackupType is left unset here.
                    Dispatcher.Invoke(() =>
                    {
                        if (rdbtnSite.IsChecked.Value)
                        {
                            backup.BackupType = BackupType.Site.ToString();
                        }
                        else if (rdbtnGeneral.IsChecked.Value)
                        {
                            backup.BackupType = BackupType.General.ToString();
                        }
                    });

                    List<BackupDataModel> lstBackupData = new List<BackupDataModel>();
                    // Copies each stored row of the source backup, keeping its table, field, value
                    // and primary key, into the models sent to the cloud.
                    foreach (BackupData backupdata in backupRestoreRepository.GetBackupDataByBackupId(backupModel.Id))
                    {
                        lstBackupData.Add(new BackupDataModel
                        {
                            TableName = backupdata.TableName,
                            FieldName = backupdata.FieldName,
                            FieldValue = backupdata.FieldValue,
                            PrimaryKey = backupdata.PrimaryKey
                        });
                    }

                    // When the logo file exists at the destination path, it is sent as one extra
                    // row of base64 image data under table "Misc" and key "LabelImage"; when it
                    // does not, the upload goes without it.
                    var destName = Utils.GetDestinationPath("logo.png", "EvlaVia");
                    if (System.IO.File.Exists(destName))
                    {
                        lstBackupData.Add(new BackupDataModel
                        {
                            TableName = "Misc",
                            PrimaryKey = "LabelImage",
                            FieldName = "Value",
                            FieldValue = ImageHelper.ImageToBase64(destName)
                        });
                    }

                    backup.BackupData = lstBackupData;
                    // A new helper is created for each upload and replaces the instance held in
                    // the field.
                    backupHelper = new BackupHelper();
                    var apiResult = backupHelper.UploadConfigurationSettings(backup);
                    // A failed API result is logged and shown, and DialogResult stays unset, so
                    // the window stays open and the re-enabled panel allows another try.
                    if (!apiResult.IsSucceeded)
                    {
                        LogHelper.LogMessage("Cloud Error: " + apiResult.Message, "", "btnUpload_Click");
                        Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show(apiResult.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                        return;
                    }

                    // On success, setting DialogResult to true ends the dialog with a result the
                    // caller can check.
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Backup has been uploaded.");
                        DialogResult = true;
                        this.Close();
                    });
                }
                catch (Exception ex)
                {
                    // The log gets the full exception text, including the stack trace, while the
                    // user sees only the message.
                    LogHelper.LogMessage(ex.ToString(), "", "btnUpload_Click");
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };

            // Runs on the UI thread after every outcome of DoWork, ending the busy state.
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spBackup.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            spBackup.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        private void rdbtnType_Checked(object sender, RoutedEventArgs e)
        {
            // The Checked event can fire while the XAML is still loading, before lblWarning has
            // been assigned; this guard skips that early call.
            if (lblWarning == null)
            {
                return;
            }

            // The warning is hidden first and shown again only while Site is checked, so switching
            // to General hides it.
            lblWarning.Visibility = Visibility.Collapsed;
            if (rdbtnSite.IsChecked.Value)
            {
                lblWarning.Visibility = Visibility.Visible;
            }
        }
    }
}
