/*
 * Edits the primary (live) and optional alternate (test) SQL Server data sources kept in
 * Config.License.EvlaViaDataSources. On load the control hooks the host window's save image and
 * fills its fields from the stored sources, decrypting passwords that carry the "enc_" marker. It
 * also wires the alternate database combo to list databases from the server when it opens. Saving
 * and testing run on BackgroundWorker threads: they copy UI values through Dispatcher.Invoke,
 * probe SQL Server with SqlConnection, then send each source to
 * LicenseManager.SaveEvlaViaDataSource and replace the matching entry in the in-memory list. The
 * fields loadingControl, img and callBy hold the host window's busy overlay, the host's save
 * image, and the name of the control that started the current background job.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using LicenseManager = EvlaVia.Helpers.Licensing.LicenseManager;
namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for EvlaViaDataSourceControl.xaml
    /// </summary>
    public partial class EvlaViaDataSourceControl : UserControl
    {
        private const string cacheKeyName = "EvlaViaEntities";
        #region Properties
        List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        /// <summary>
        /// Starts as a detached AdornedControl and is replaced in UserControl_Loaded by the host
        /// window's "loadingControl". Every background job sets IsAdornerVisible to true before it
        /// starts and back to false in its completion handler.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// The host window's "btnSave" image. UserControl_Loaded subscribes its MouseDown,
        /// UserControl_Unloaded unsubscribes it, and imgEdit_MouseDown enables it.
        /// </summary>
        private System.Windows.Controls.Image img = new System.Windows.Controls.Image();
        /// <summary>
        /// Name of the control that started the latest background job. The worker reads it on the
        /// UI thread to decide whether to use the primary fields or the alternate fields.
        /// </summary>
        string callBy = "";
        #endregion
        #region Constructor
        /// <summary>
        /// Initializes the new instance of <see cref="EvlaViaDataSourceControl"/> class.
        /// </summary>
        public EvlaViaDataSourceControl()
        {
            //Initialize control 
            InitializeComponent();
        }
        #endregion
        #region private Methods        
        /// <summary>
        /// Call when User Control is Loaded
        /// </summary>
        /// <param name="sender">object instance</param>
        /// <param name="e">RoutedEventArgs instance</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // GetWindow returns null when the control is not hosted in a window. The method then
            // returns before any of the host's named elements are looked up.
            Window parentWindow = System.Windows.Window.GetWindow(this);
            if (parentWindow == null) return;
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
            // The save button belongs to the host window, not to this control. Its MouseDown
            // handler is added here and removed in UserControl_Unloaded, so each load/unload pair
            // leaves no extra subscription.
            img = parentWindow.FindName("btnSave") as System.Windows.Controls.Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += new MouseButtonEventHandler(ConnectionStringControl_MouseDown);
            lblPageTitle.Content = "EvlaVia Connections";
            // Default text for the primary database label. LoadSettings overwrites it with the
            // stored database name when a primary source exists.
            lblSLCNewDatabaseName.Content = EvlaViaDatabaseName.EvlaViaConnect.ToString();
            // Fields are filled before focus moves to the server box, so the caret lands in an
            // already populated field.
            LoadSettings();
            txtServerName.Focus();
        }

        /// <summary>
        /// Save path for the host's save image, with two gates. Outside PC config mode the user
        /// must confirm that the change affects every PC sharing that mode. Without
        /// Config.IsConfigurationAccess the password window must also return true. Only then does
        /// SaveSettings start the background save.
        /// </summary>
        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + System.Environment.NewLine + System.Environment.NewLine
                 + "Do you want to continue?", "Confirm Changes",
                 MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes) return;
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                bool? valid = passwordProtectionWindow.ShowDialog();
                // A false dialog result cancels the save; nothing is changed.
                if (!valid.Value)
                    return;
                SaveSettings();
            }
            else
            {
                // Configuration access was already granted, so the password prompt is skipped.
                SaveSettings();
            }
        }

        /// <summary>
        /// Initializes EvlaVia ERP Connections
        /// </summary>
        private void LoadSettings()
        {
            ERPDataSourceRepository erpDsDA = new ERPDataSourceRepository();


            //add event handler for dropdownopened databaseName for comboboxes
            cmbAlternateDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            // Removing before adding keeps exactly one subscription. LoadSettings runs again from
            // ImgCopyDateSource_MouseDown, and a second subscription would start two database
            // queries per open.
            cmbAlternateDatabaseName.DropDownOpened += ComboBox_DropDownOpened;


            // The alternate panel stays disabled here even when the checkbox is checked.
            // chkAlternative_Click and the worker completion handlers enable it according to the
            // checkbox.
            AlternativeDatasource.IsEnabled = false;
            //set the authetication on combobox as windows by default
            (cmbAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
            (cmbAlternateAuthentication.Items[0] as ComboBoxItem).IsSelected = true;

            // The primary is the first entry with IsPrimary true. With none, the fields keep their
            // XAML values and the authentication combo stays on item 0.
            EvlaViaDataSource primaryDS = Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary == true);
            if (primaryDS != null)
            {
                txtServerName.Text = primaryDS.Server;
                // Item 1 is SQL Server authentication. Save and test compare the combo's Text with
                // "SQL Server Authentication", so item order and item text must stay in step with
                // these indexes.
                if (!(primaryDS.IsWindowsAuthentication))
                {
                    (cmbAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
                }
                txtUserName.Text = primaryDS.UserId;
                string decryptedPassword = primaryDS.Password;
                // A stored value such as "enc_XYZ" is decrypted from "XYZ". A value without the
                // prefix is shown exactly as stored.
                if (primaryDS.Password.StartsWith("enc_"))
                {
                    decryptedPassword = EncryptionHelper.Decrypt(primaryDS.Password.Replace("enc_", ""));
                }
                txtPassword.Password = decryptedPassword;
                // The primary database name is only shown in a label. Save and test read it back
                // from this label, so the primary database cannot be picked in this control.
                lblSLCNewDatabaseName.Content = primaryDS.DatabaseName;
            }
            // Reflects the stored test-source flag only. Enabling the alternate panel is handled
            // separately.
            chkAlternative.IsChecked = Config.IsUseTestEvlaViaDataSource;
            // The alternate is the first entry with IsPrimary false. It is filled the same way as
            // the primary, except that its database goes into an editable combo.
            EvlaViaDataSource altDS = Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary == false);
            if (altDS != null)
            {
                txtAlternateServerName.Text = altDS.Server;
                if (!(altDS.IsWindowsAuthentication))
                {
                    (cmbAlternateAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
                }
                txtAlternateUserName.Text = altDS.UserId;
                string decryptedPassword = altDS.Password;
                if (altDS.Password.StartsWith("enc_"))
                {
                    decryptedPassword = EncryptionHelper.Decrypt(altDS.Password.Replace("enc_", ""));
                }
                txtAlternatePassword.Password = decryptedPassword;
                // The combo has no items until its dropdown opens. Adding the saved name lets Text
                // show it without querying the server. Opening the dropdown clears the list and
                // reloads it from the server.
                cmbAlternateDatabaseName.Items.Add(altDS.DatabaseName);
                cmbAlternateDatabaseName.Text = altDS.DatabaseName;
            }
        }




        /// <summary>
        /// SaveSettings method to save EvlaVia ERP Connections
        /// </summary>
        private void SaveSettings()
        {
            // SaveSettings_DoWork runs off the UI thread. The overlay is shown and the alternate
            // panel disabled before the start. The completion handler is raised back on the UI
            // thread, hides the overlay, and re-enables the panel only when the checkbox is
            // checked.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += SaveSettings_DoWork;
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                if (chkAlternative.IsChecked.Value)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            };
            loadingControl.IsAdornerVisible = true;
            AlternativeDatasource.IsEnabled = false;
            worker.RunWorkerAsync();
        }


        /// <summary>
        /// Method to verify and save the live and test data sources.
        /// </summary>
        /// <param name="sender">object instance</param>
        /// <param name="e">DoWorkEventArgs</param>
        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            // Order: read and probe the primary, then read and probe the alternate if one is used,
            // then save the primary (if its panel is enabled), then save the alternate. Any failed
            // step returns early. Exceptions are logged and shown here rather than rethrown, so
            // the completion handler always runs.
            try
            {
                ERPDataSourceRepository erpDsDA = new ERPDataSourceRepository();
                // Both sources default to Windows authentication. Only the exact combo text "SQL
                // Server Authentication" switches them to SQL logins.
                bool isWindowsAuthenticated = true;
                bool isWindowsAuthenticatedTest = true;
                bool isAlternativeDataSource = false;
                bool isPrimaryDataSourceEnabled = false;
                string databaseName = "";
                string serverName = "";
                string username = "";
                string password = "";
                string databaseNameTest = "";
                string serverNameTest = "";
                string usernameTest = "";
                string passwordTest = "";

                // Controls can only be read on the UI thread. Invoke is synchronous, so the locals
                // are filled before any network work starts.
                Dispatcher.Invoke(() =>
                {
                    if (cmbAuthentication.Text == "SQL Server Authentication")
                    {
                        isWindowsAuthenticated = false;
                    }
                    serverName = txtServerName.Text;
                    username = txtUserName.Text;
                    password = txtPassword.Password;
                    databaseName = lblSLCNewDatabaseName.Content.ToString();
                    isAlternativeDataSource = chkAlternative.IsChecked.Value;
                    // The enabled state of the primary panel decides whether the primary is saved.
                    // imgEdit_MouseDown enables it after a password check. While it is disabled,
                    // the primary is still probed but not saved.
                    isPrimaryDataSourceEnabled = spPrimaryDataSource.IsEnabled;
                });
                //verify the connection
                if (IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated, false) == false)
                {
                    // False means the probe failed and the user declined to save anyway. The whole
                    // save stops, including the alternate.
                    return;
                }
                // The alternate is read, checked and saved only when the checkbox was checked at
                // the moment of the first read.
                if (isAlternativeDataSource)
                {
                    Dispatcher.Invoke(() =>
                    {
                        if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticatedTest = false;
                        }
                        serverNameTest = txtAlternateServerName.Text;
                        usernameTest = txtAlternateUserName.Text;
                        passwordTest = txtAlternatePassword.Password;
                        databaseNameTest = cmbAlternateDatabaseName.Text;
                        isAlternativeDataSource = chkAlternative.IsChecked.Value;
                    });
                    // A blank alternate database stops the save before any connection attempt. The
                    // primary has no such check because its name always comes from the label.
                    if (string.IsNullOrWhiteSpace(databaseNameTest))
                    {
                        Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show("Database is missing. Please select database for test data source", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                        return;
                    }
                    if (IsConnectionSuccessful(serverNameTest, usernameTest, passwordTest, databaseNameTest, isWindowsAuthenticatedTest, false) == false)
                    {
                        // The same save-anyway prompt applies here. A No answer stops before
                        // anything is saved, even when the primary probe passed.
                        return;
                    }
                }

                // This flag is set before either remote save is made. It keeps its new value even
                // when a later step returns early.
                Config.IsUseTestEvlaViaDataSource = isAlternativeDataSource;
                LicenseManager licenseManager = new LicenseManager();
                if (isPrimaryDataSourceEnabled)
                {
                    EvlaViaDataSource primary = new EvlaViaDataSource();
                    primary.CustomerId = Config.License.CustomerId;
                    primary.Server = serverName;
                    primary.IsWindowsAuthentication = isWindowsAuthenticated;
                    primary.UserId = username;
                    // Stored with the "enc_" marker that LoadSettings looks for. The password
                    // typed on screen is always re-encrypted, whatever form it was loaded in.
                    primary.Password = "enc_" + EncryptionHelper.Encrypt(password);
                    primary.DatabaseName = databaseName;
                    primary.IsPrimary = true;
                    primary.CreatedDate = primary.UpdatedDate = DateTime.UtcNow;
                    primary.CreatedBy = primary.UpdatedBy = Config.License.ContactName;
                    primary.IPAddress = Utils.GetIPAddress().ToString();

                    // The remote save must succeed before the local list is changed. On failure
                    // the alternate is not attempted.
                    var apiResult = licenseManager.SaveEvlaViaDataSource(primary);
                    if (!apiResult.IsSucceeded)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show(apiResult.Message.ToString(), "Live Data Source Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                        return;
                    }
                    //set it in config
                    Config.License.EvlaViaDataSources.Remove(Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary == true));
                    // Removes the current primary, if there is one, and appends the new object, so
                    // the list keeps a single primary.
                    Config.License.EvlaViaDataSources.Add(primary);
                }

                //if has alternative
                if (isAlternativeDataSource)
                {
                    EvlaViaDataSource test = new EvlaViaDataSource();
                    test.CustomerId = Config.License.CustomerId;
                    test.Server = serverNameTest;
                    test.IsWindowsAuthentication = isWindowsAuthenticatedTest;
                    test.UserId = usernameTest;
                    test.Password = "enc_" + EncryptionHelper.Encrypt(passwordTest);
                    test.DatabaseName = databaseNameTest;
                    test.IsPrimary = false;
                    test.CreatedDate = test.UpdatedDate = DateTime.UtcNow;
                    test.CreatedBy = test.UpdatedBy = Config.License.ContactName;
                    test.IPAddress = Utils.GetIPAddress().ToString();


                    // Reached only after the primary was saved successfully or skipped because its
                    // panel was disabled.
                    var apiResult = licenseManager.SaveEvlaViaDataSource(test);
                    if (!apiResult.IsSucceeded)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show(apiResult.Message.ToString(), "Test Data Source Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                        return;
                    }
                    //set it in config
                    Config.License.EvlaViaDataSources.RemoveAll(p => p.IsPrimary == false);
                    // RemoveAll drops every non-primary entry, so exactly one alternate remains
                    // after the Add.
                    Config.License.EvlaViaDataSources.Add(test);

                }




                // Shown only when no step returned early.
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("EvlaVia Data Source has saved successfully.");
                });
            }
            catch (Exception ex)
            {
                // The full exception text, with its stack trace, goes to the log; the user sees
                // only the Message.
                LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        /// <summary>
        /// ComboBox_DropDownOpened fill combobox with database names
        /// </summary>
        /// <param name="sender">object instance</param>
        /// <param name="e">EventArgs</param>
        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Attached in LoadSettings to cmbAlternateDatabaseName. The sender's Name is kept in
            // callBy, so the worker picks the matching credentials and target combo.
            var cmbSender = sender as ComboBox;
            callBy = cmbSender.Name;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += DataSourceComboBoxOpened_DoWork;
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                cmbSender.IsEnabled = true;
                // Items appear only when the query succeeded. If the dropdown is closed, it is
                // reopened here. The handler is detached around that assignment, because setting
                // IsDropDownOpen raises DropDownOpened again, which would clear the list and start
                // another query.
                if (cmbSender.Items.Count > 0 && !cmbSender.IsDropDownOpen)
                {
                    cmbSender.DropDownOpened -= ComboBox_DropDownOpened;
                    cmbSender.IsDropDownOpen = true;
                    cmbSender.DropDownOpened += ComboBox_DropDownOpened;
                };
            };
            loadingControl.IsAdornerVisible = true;
            cmbSender.IsEnabled = false;
            // The old list is cleared and a placeholder is selected so the closed combo shows
            // progress. The combo stays disabled until the completion handler runs.
            cmbSender.Items.Clear();
            cmbSender.Items.Add("(Loading database names...)");
            cmbSender.SelectedIndex = 0;
            worker.RunWorkerAsync();
        }

        private void DataSourceComboBoxOpened_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.Sleep(1000);
                string serverName = "";
                string username = "";
                string password = "";
                bool isWindowsAuthenticated = true;
                // "cmbDatabaseName" selects the primary credentials. Any other name, including
                // "cmbAlternateDatabaseName", selects the alternate ones.
                Dispatcher.Invoke(() =>
                {
                    if (callBy == "cmbDatabaseName")
                    {
                        if (cmbAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticated = false;
                        }
                        serverName = txtServerName.Text;
                        username = txtUserName.Text;
                        password = txtPassword.Password;
                    }
                    else
                    {
                        if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticated = false;
                        }
                        serverName = txtAlternateServerName.Text;
                        username = txtAlternateUserName.Text;
                        password = txtAlternatePassword.Password;
                    }
                });

                DataTable tables = new DataTable("Tables");
                string sqlConnectionString = "";
                if (!isWindowsAuthenticated)
                {
                    // No Initial Catalog is given, so the login's default database is used and
                    // every database can be listed. The password is quoted and inner quotes are
                    // doubled: ab"c becomes pwd="ab""c".
                    sqlConnectionString = string.Format("Server={0};uid={1};pwd=\"{2}\"", serverName, username, password.Replace("\"", "\"\""));
                }
                else
                {
                    sqlConnectionString = string.Format("Server={0};Integrated Security=true;", serverName);
                }
                using (SqlConnection connection = new SqlConnection(sqlConnectionString))
                {
                    IDbCommand command;
                    command = connection.CreateCommand();
                    // Each database on the server is one row. Column 0 is its name, which is read
                    // when the combo is filled.
                    command.CommandText = "SELECT * FROM sys.Databases";
                    connection.Open();
                    // CloseConnection closes the connection when the reader is done, and the using
                    // block disposes it as well.
                    tables.Load(command.ExecuteReader(CommandBehavior.CloseConnection));
                }

                Dispatcher.Invoke(() =>
                {
                    ComboBox cmbSender = new ComboBox();
                    // Only the alternate combo is filled on screen. For any other callBy value,
                    // the rows go into the new ComboBox created just above.
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmbSender = cmbAlternateDatabaseName;
                    }
                    cmbSender.Items.Clear();
                    foreach (DataRow db in tables.Rows)
                    {
                        cmbSender.Items.Add(db[0].ToString());
                    }
                });
            }
            catch (SqlException)
            {
                // A SQL failure leaves the combo empty, so the completion handler does not reopen
                // the dropdown. Only the generic message is shown, and nothing is logged.
                Dispatcher.Invoke(() =>
                {
                    ComboBox cmbSender = new ComboBox();
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmbSender = cmbAlternateDatabaseName;
                    }
                    cmbSender.Items.Clear();
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
            catch (Exception ex)
            {
                // Non-SQL failures are logged and shown with their full text. Like the SQL case,
                // they leave the combo empty.
                LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");
                Dispatcher.Invoke(() =>
                {
                    ComboBox cmbSender = new ComboBox();
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmbSender = cmbAlternateDatabaseName;
                    }
                    cmbSender.Items.Clear();
                    EvlaViaMessageBox.Show("Error while loading available databases: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        /// <summary>
        /// Method to verify connection
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="IsTestConnection">If true then message box appears otherwise not.</param>
        /// <returns></returns>
        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            // Succeeds when a connection opens with Initial Catalog set, so a wrong server, login
            // or database all fail. On failure with IsTestConnection false (the save path), the
            // user may answer Yes to save anyway, which turns the result true. With true (the test
            // path), an error is shown and the result stays false. Invoke is synchronous, so a
            // value set inside the dialog lambda is already set when the method returns.
            bool isSuccess = true;
            string constr = "";
            if (isWindowsAuthenticated)
            {
                constr = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                // Same quoting as the database listing: a password x"y is written as pwd="x""y".
                constr = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password.Replace("\"", "\"\""), databaseName);
            }
            try
            {
                using (SqlConnection con = new SqlConnection(constr))
                {
                    // Opening is the whole test; no query is run.
                    con.Open();
                    con.Close();
                }
            }
            catch (SqlException)
            {
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection == false)
                    {
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                    else
                    {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                });
            }
            catch (Exception ex)
            {
                // Other exceptions, including errors raised while the connection string is parsed,
                // get the same save-anyway prompt. On the test path they show their full text.
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection == false)
                    {
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                    else
                    {
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                });
            }
            return isSuccess;
        }

        /// <summary>
        /// Method to verify that the site reference exists in the database
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="databaseName">Database Name</param>
        /// <param name="siteRef">Site reference</param>
        /// <param name="IsTestConnection">If true then message box appears otherwise not.</param>
        /// <returns></returns>
        private bool ValidateSytelineSiteRef(string serverName, string userName, string password, string databaseName, string siteRef, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            // An empty siteRef is rejected only when IsTestConnection is true. A null siteRef
            // passes this check and is sent as an empty string in the query below.
            if (IsTestConnection == true)
            {
                if (siteRef == string.Empty)
                {
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Please enter SiteRef", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                    return false;
                }
            }
            bool isSuccess = true;
            string constr = "";
            if (isWindowsAuthenticated)
            {
                constr = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                constr = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password.Replace("\"", "\"\""), databaseName);
            }
            try
            {
                using (SqlConnection con = new SqlConnection(constr))
                {
                    con.Open();
                    // Parameterized lookup. The result is true when at least one row in table site
                    // has site equal to siteRef.
                    SqlCommand command = new SqlCommand("select * from site where site=@siteRef", con);
                    command.Parameters.AddWithValue("@siteRef", siteRef ?? string.Empty);
                    SqlDataReader rdr = command.ExecuteReader();
                    // Read returns true only if the query produced a first row.
                    isSuccess = rdr.Read();

                    con.Close();
                    if (isSuccess == false)
                    {
                        Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show("SiteRef is not found", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                    }
                }
            }
            catch (SqlException)
            {
                // With IsTestConnection false, any failure still returns true: for example, an
                // unreachable server gives true and no message. With true, the failure is shown
                // and false is returned.
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection == false)
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                });
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection == false)
                    {
                        isSuccess = true;
                    }
                    else
                    {
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                });
            }
            return isSuccess;
        }

        /// <summary>
        /// Method to verify whether looks like sys pro database given server credentials.
        /// </summary>
        /// <param name="serverName">Server Name</param>
        /// <param name="userName">User name</param>
        /// <param name="password">Password</param>
        /// <param name="databaseName">Database Name</param>
        /// <returns></returns>
        private bool IsSysProDatabase(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true)
        {
            bool isSuccess = false;
            // The table names searched for among the database's user tables.
            List<string> lstTables = "SorMaster,MdnMaster,SorDetail,MdnDetail".Split(',').ToList();
            string constr = "";
            if (isWindowsAuthenticated)
            {
                constr = string.Format("Server={0};Integrated Security=true;", serverName);
            }
            else
            {
                constr = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password, databaseName);
            }
            DataTable tables = new DataTable("Tables");
            using (SqlConnection connection = new SqlConnection(constr))
            {
                IDbCommand command;
                command = connection.CreateCommand();
                // xtype 'U' limits the rows to user tables. Their "Name" column is compared with
                // the wanted names in lower case.
                command.CommandText = "SELECT * FROM sysobjects WHERE xtype='U' Order by name";
                connection.Open();
                tables.Load(command.ExecuteReader(CommandBehavior.CloseConnection));
                // A database with no user tables returns false at once.
                if (tables.Rows.Count == 0)
                {
                    isSuccess = false;
                    return isSuccess;
                }
                foreach (string requiredTable in lstTables)
                {
                    foreach (var tableRow in tables.Rows)
                    {
                        if (((DataRow)tableRow)["Name"].ToString().ToLower() == requiredTable.ToLower())
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (isSuccess == false)
                    {
                        return false;
                    }
                }
            }
            return isSuccess;
        }
        #endregion
        #region Events
        /// <summary>
        /// Change Enable/disable state for alternative data source based on check box checked.
        /// </summary>
        /// <param name="sender">object instance</param>
        /// <param name="e">RoutedEventArgs</param>
        private void chkAlternative_Click(object sender, RoutedEventArgs e)
        {
            // Also called with null arguments from ImgCopyDateSource_MouseDown. It ignores its
            // arguments and only copies the checkbox state to the panel.
            AlternativeDatasource.IsEnabled = chkAlternative.IsChecked.Value;
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            // The clicked image's Name goes into callBy. "primaryTest" tests the primary fields;
            // any other name tests the alternate fields.
            callBy = (sender as Image).Name;
            worker.DoWork += (object o, DoWorkEventArgs ea) =>
            {
                try
                {
                    bool isWindowsAuthenticated = true;
                    string databaseName = "";
                    string serverName = "";
                    string username = "";
                    string password = "";
                    string siteRef = "";
                    string sytelineVersion = "";

                    Dispatcher.Invoke(() =>
                    {
                        // Same field selection as in DataSourceComboBoxOpened_DoWork, except that
                        // the database also comes from the screen: the label for the primary, the
                        // combo for the alternate.
                        if (callBy == "primaryTest")
                        {
                            if (cmbAuthentication.Text == "SQL Server Authentication")
                            {
                                isWindowsAuthenticated = false;
                            }
                            serverName = txtServerName.Text;
                            username = txtUserName.Text;
                            password = txtPassword.Password;
                            databaseName = lblSLCNewDatabaseName.Content.ToString();
                        }
                        else
                        {
                            if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                            {
                                isWindowsAuthenticated = false;
                            }
                            databaseName = cmbAlternateDatabaseName.Text;
                            serverName = txtAlternateServerName.Text;
                            username = txtAlternateUserName.Text;
                            password = txtAlternatePassword.Password;
                        }
                    });
                    if (Config.License.ERPName == ERPName.Syteline.ToString())
                    {
                        if (sytelineVersion == SytelineVersions.Nine.ToString())
                        {
                            if (ValidateSytelineSiteRef(serverName, username, password, databaseName, siteRef, isWindowsAuthenticated) == false) return;
                        }
                    }
                    //verify the connection
                    if (IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated, true))
                    {
                        // IsTestConnection is true here, so a failed probe has already shown its
                        // error and never asks whether to save. Success is reported only on a true
                        // result.
                        Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show("Test connection succeeded.");
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are caught inside the DoWork lambda, so the completion handler
                    // always runs and restores the overlay and panel.
                    LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };
            // Same completion handling as SaveSettings: hide the overlay, and re-enable the
            // alternate panel only when the checkbox is checked.
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                if (chkAlternative.IsChecked.Value)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            };
            loadingControl.IsAdornerVisible = true;
            AlternativeDatasource.IsEnabled = false;
            worker.RunWorkerAsync();
        }
        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // A new delegate for the same method and target compares equal, so this removes the
            // handler added in UserControl_Loaded.
            img.MouseDown -= new MouseButtonEventHandler(ConnectionStringControl_MouseDown);
        }
        #region Copy DataSource on Click
        private void ImgCopyDateSource_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Copies the stored primary into the alternate slot and saves it remotely. The whole
            // handler runs on the UI thread, including the network save.
            var primaryDS = Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary == true);
            var testDS = Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary == false);
            // Without an existing alternate, a new one receives creation audit fields. An existing
            // one keeps its creation fields and only has its update fields refreshed.
            if (testDS == null)
            {
                testDS = new EvlaViaDataSource();
                testDS.CreatedDate = DateTime.UtcNow;
                testDS.CreatedBy = Config.License.ContactName;
                testDS.IPAddress = Utils.GetIPAddress().ToString();
            }
            testDS.Server = primaryDS.Server;
            testDS.UserId = primaryDS.UserId;
            // The password is copied exactly as stored, so an "enc_" value stays encrypted and
            // LoadSettings decrypts it in the alternate fields.
            testDS.Password = primaryDS.Password;
            testDS.IsWindowsAuthentication = primaryDS.IsWindowsAuthentication;
            testDS.IsPrimary = false;
            testDS.DatabaseName = primaryDS.DatabaseName;
            testDS.UpdatedDate = DateTime.UtcNow;
            testDS.UpdatedBy = Config.License.ContactName;

            LicenseManager licenseManager = new LicenseManager();
            var apiResult = licenseManager.SaveEvlaViaDataSource(testDS);
            if (!apiResult.IsSucceeded)
            {
                Dispatcher.Invoke(() =>
                {
                    // Called on the UI thread already, so Invoke runs the dialog directly. The
                    // local list and the flag stay unchanged on failure.
                    EvlaViaMessageBox.Show(apiResult.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                });
                return;
            }
            Config.License.EvlaViaDataSources.Add(testDS);
            // Turns on use of the test source locally, matching the checkbox that LoadSettings
            // sets next.
            Config.IsUseTestEvlaViaDataSource = true;

            // LoadSettings refills both field groups from the updated list. The panel is then
            // synced, because LoadSettings leaves it disabled.
            LoadSettings();
            chkAlternative_Click(null, null);
            EvlaViaMessageBox.Show("Data Source has been successfully copied.");
        }
        #endregion
        /// <summary>
        /// Unlocks editing of the primary source after a confirmation and then a password check. A
        /// No answer or a false dialog result leaves everything disabled.
        /// </summary>
        private void imgEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaMessageBox.Show($"This data source is shared across all PCs connected to the cloud." + System.Environment.NewLine + System.Environment.NewLine
                + "Any changes you make will apply to everyone using the system." + System.Environment.NewLine + System.Environment.NewLine
                + "Are you sure you want to edit this data source?", "Confirm Changes",
                MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
            {
                
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                bool? valid = passwordProtectionWindow.ShowDialog();
                if (!valid.Value)
                    return;
                else
                {
                    // Enables both the primary panel and the host's save image.
                    // SaveSettings_DoWork then includes the primary in the next save.
                    spPrimaryDataSource.IsEnabled= img.IsEnabled = true;
                }
            }
        }
    }
}
