/*
 * Collects a backup name and notes in a small borderless dialog and asks the configuration
 * repository to take a backup under that name. The Add button runs its checks on the UI thread
 * first: a shared-mode confirmation, a password prompt when configuration access is not already
 * granted, and a blank-name check. It then passes the work to a BackgroundWorker, which reads the
 * text boxes through the Dispatcher, rejects a name that already exists, takes the backup and
 * closes the window on success. The loading adorner and the disabled panel mark the busy period
 * and are reset in RunWorkerCompleted.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Data.Entity.Validation;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for AddBackupWindow.xaml.
    /// </summary>
    public partial class AddBackupWindow : Window
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AddBackupWindow"/> class.
        /// </summary>
        public AddBackupWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clost this window.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">Event.</param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Take a backup of tables.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">Event.</param>
        private void btnAddBackup_Click(object sender, RoutedEventArgs e)
        {
            // Any mode other than PC means the message warns that the change applies to other PCs,
            // and the user must answer Yes before anything else runs.
            if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + " Mode within this " + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                // Any result other than true from the password dialog stops the click here, so no
                // backup is attempted.
                PasswordProtectionWindow objPasswordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!objPasswordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            // Trim makes a whitespace-only name count as empty, so it is rejected before a worker
            // is created.
            if (txtName.Text.Trim() == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter Backup name.", "Validation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
            worker.DoWork += AddBackupWorker_DoWork;

            // BackgroundWorker raises RunWorkerCompleted on the UI thread after every way DoWork
            // can end, including the early return for a duplicate name and the caught exceptions,
            // so the adorner is hidden and the panel re-enabled each time.
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spBackup.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            spBackup.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        private void AddBackupWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                EvlaVia.Configuration.Repository.BackupRestoreRepository backupRestoreRepository = new EvlaVia.Configuration.Repository.BackupRestoreRepository();
                string name = string.Empty;
                string notes = string.Empty;
                // The text boxes belong to the UI thread, so their values are copied through
                // Dispatcher.Invoke, which blocks until the copy is done, before the repository
                // uses them.
                Dispatcher.Invoke(() =>
                {
                    name = txtName.Text.Trim();
                    notes = txtNotes.Text.Trim();
                });

                // A duplicate name shows an error and leaves the window open, so the user can type
                // another name and press Add again.
                bool isBackupExist = backupRestoreRepository.IsBackupExist(name);
                if (isBackupExist)
                {
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("This backup exists already please enter another.", "Validation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                    return;
                }

                int size = 1;
                // Stamps the backup with the running application version; size is passed by
                // reference, so the repository can write a value back into it.
                backupRestoreRepository.TakeSqliteBackup(AppUtility.GetRunningVersion(), name, notes, ref size);

                // Showing the message and closing the window must run on the UI thread; the window
                // closes only after a successful backup.
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Backup has been created.", "Message");
                    Close();
                });
            }
            catch (DbEntityValidationException ex)
            {
                // Joins every validation message of every failed entity after a fixed prefix, one
                // per line; errors "A" and "B" give "Entity Validation Errors, A", newline, "B",
                // newline. This catch has to come before the general one, which would otherwise
                // take these exceptions.
                string errors = "Entity Validation Errors, ";
                foreach (DbEntityValidationResult validationError in ex.EntityValidationErrors)
                {
                    foreach (DbValidationError err in validationError.ValidationErrors)
                    {
                        errors += err.ErrorMessage + Environment.NewLine;
                    }
                }

                LogHelper.LogMessage("Exception occurred at BackupConfig: " + errors, "", "AddBackupWorker_DoWork");
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(errors, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
            catch (Exception ex)
            {
                // Any other failure logs and shows only the exception message, and the window
                // stays open.
                LogHelper.LogMessage("Exception occurred at BackupConfig: " + ex.Message, "", "AddBackupWorker_DoWork");
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so the drag starts only while it is
            // pressed.
            if (e.ButtonState == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the cursor in the name box so the user can type right away.
            txtName.Focus();
        }
    }
}
