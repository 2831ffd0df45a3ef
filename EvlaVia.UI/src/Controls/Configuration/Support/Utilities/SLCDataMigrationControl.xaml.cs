/*
 * Data migration page. On Load it hides the host window's save image, takes the host's loading
 * overlay, and disables the migration panel when IsNewSLC is set. The test button builds a SQL
 * Server connection string from the form and opens it on a BackgroundWorker. Control reads and
 * message boxes go through the Dispatcher, and the overlay covers the target panel until the
 * worker completes. The migrate button passes the server, authentication choice and credentials to
 * a modal ProgressWindow. A true result disables the panel, collapses the host's migration menu
 * item and updates tab state.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Configuration;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for SLCDataMigrationControl.xaml
    /// </summary>
    public partial class SLCDataMigrationControl : UserControl
    {
        private Image img = new Image();
        private AdornedControl loadingControl = new AdornedControl();

        #region Constructor
        public SLCDataMigrationControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception during Load is logged instead of shown to the user.
            try
            {
                var window = Window.GetWindow(this);
                if (window == null)
                {
                    return;
                }

                var lblTitle = window.FindName("lblPageTitle") as Label;
                img = window.FindName("btnSave") as Image;
                // Hidden, unlike Collapsed, keeps the image's layout space in the host window.
                img.Visibility = Visibility.Hidden;
                loadingControl = window.FindName("loadingControl") as AdornedControl;

                lblTitle.Content = "EvlaViaCentral Data Migration";
                GetSourceSLCDataSource();
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "UserControl_Loaded");
            }
        }

        private void GetSourceSLCDataSource()
        {
            // Disables the whole panel only when the flag is set; otherwise the panel is left as
            // the XAML declares it.
            if (Config.ERP.EvlaViaCentral.IsNewSLC)
            {
                spSLCDataMigration.IsEnabled = false;
                return;
            }
        }

        private void BtnMigrate_Click(object sender, RoutedEventArgs e)
        {
            // Only checks that the configured source connection string is non-blank; the target
            // fields are not checked here.
            if (string.IsNullOrWhiteSpace(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                EvlaViaMessageBox.Show("EvlaViaCentral Data Source is not defined",
                    "", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Custom1 to Custom4 carry the server name, the selected authentication item's text,
            // the user name and the password, in that order.
            var progressWindow = new ProgressWindow()
            {
                Type = ProgressBarType.SLCDataMigration,
                Custom1 = txtServerName.Text,
                Custom2 = (cmbAuthentication.SelectedValue as ComboBoxItem).Content.ToString(),
                Custom3 = txtUserName.Text,
                Custom4 = txtPassword.Password
            };

            // ShowDialog returns a nullable bool. Only a true result changes the page; false
            // leaves everything enabled.
            if (progressWindow.ShowDialog().Value)
            {
                spSLCDataMigration.IsEnabled = false;
                (Window.GetWindow(this).FindName("menuSLCDataMigration") as MenuItem).Visibility =
                    Visibility.Collapsed;
                TabStateHelper.UpdateTabSetting("Support", false, "BackupRestore");
                EvlaViaMessageBox.Show("Migration is successfully completed.");
            }
        }

        private void BtnDownloadScript_Click(object sender, RoutedEventArgs e)
        {
            Process.Start("https://software.example/Resources/Download?resourceId=/n8GVB5vLow=");
        }

        private void cmbAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Re-enables both credential fields and then disables them for Windows Authentication,
            // so switching back to the other item turns them on again.
            if (cmbAuthentication.SelectedValue == null) return;

            var seletedItem = cmbAuthentication.SelectedValue as ComboBoxItem;
            txtUserName.IsEnabled = txtPassword.IsEnabled = true;

            if (seletedItem.Content.ToString() == "Windows Authentication")
            {
                txtUserName.IsEnabled = txtPassword.IsEnabled = false;
            }
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DoWork runs off the UI thread, so control values are copied into locals through
            // Dispatcher.Invoke before the connection attempt. RunWorkerCompleted then hides the
            // overlay and re-enables the target panel.
            var bw = new BackgroundWorker();
            bw.DoWork += (o, ea) =>
            {
                // Out of Thread variable
                try
                {
                    bool isWindowsAuthenticated = true;
                    string databaseName = "";
                    string serverName = "";
                    string username = "";
                    string password = "";
                    this.Dispatcher.Invoke(() =>
                    {
                        // Any text other than exactly "SQL Server Authentication" is treated as
                        // Windows authentication.
                        if (cmbAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticated = false;
                        }
                        databaseName = lblDatabaseName.Content.ToString();
                        serverName = txtServerName.Text;
                        username = txtUserName.Text;
                        password = txtPassword.Password;
                    });

                    // Failure messages are shown inside IsConnectionSuccessful, so this method
                    // reports only success.
                    bool isConnectionSuccess = IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated);
                    if (isConnectionSuccess)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show("Test connection succeeded.");
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Catches exceptions raised outside the connection attempt, such as during the
                    // dispatcher reads. Each one is logged in full and its message is shown.
                    LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message,
                            "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };
            bw.RunWorkerCompleted += (o, ea) =>
            {
                // Code to run when the backgroundworker finishes
                loadingControl.IsAdornerVisible = false;
                spTargetSLCDatabase.IsEnabled = true;
            };
            // Shown and disabled before RunWorkerAsync, so the panel cannot start a second test
            // while one is running.
            loadingControl.IsAdornerVisible = true;
            spTargetSLCDatabase.IsEnabled = false;
            bw.RunWorkerAsync(); // Start the background worker thread

        }

        /// <summary>
        /// Builds the string with SqlConnectionStringBuilder, where null parts become empty. It
        /// uses Integrated Security or a user ID and password, then opens and closes a connection
        /// to prove reachability. Failures are shown through Dispatcher.Invoke, which blocks until
        /// the user answers, so a Yes that sets isSuccess inside the lambda is seen by the return.
        /// Test_MouseDown relies on the default IsTestConnection of true.
        /// </summary>
        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            bool isSuccess = true;
            string connectionString = "";
            var connectionStringBuilder = new SqlConnectionStringBuilder
            {
                DataSource = serverName ?? "",
                InitialCatalog = databaseName ?? ""
            };
            if (isWindowsAuthenticated)
            {
                connectionStringBuilder.IntegratedSecurity = true;
            }
            else
            {
                connectionStringBuilder.UserID = userName ?? "";
                connectionStringBuilder.Password = password ?? "";
            }
            connectionString = connectionStringBuilder.ConnectionString;
            try
            {
                using (var sqlConnection = new SqlConnection(connectionString))
                {
                    sqlConnection.Open();
                    sqlConnection.Close();
                }
            }
            catch (SqlException)
            {
                // A SqlException gives a short credentials hint. When IsTestConnection is false,
                // the user is asked instead, and Yes makes the result true.
                isSuccess = false;
                this.Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials",
                            "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        var dialogResult = EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?",
                        "", MessageBoxButton.YesNo, MessageBoxImage.Error);
                        if (dialogResult == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                // Any other exception shows its full ToString() text when testing, and otherwise
                // gives the same save prompt.
                isSuccess = false;
                this.Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(),
                        "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        var dialogResult = EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?",
                        "", MessageBoxButton.YesNo, MessageBoxImage.Error);
                        if (dialogResult == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                });
            }
            return isSuccess;
        }
        #endregion
    }
}
