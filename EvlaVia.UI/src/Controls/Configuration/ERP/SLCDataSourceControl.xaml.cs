/*
 * Edits and stores the EvlaViaCentral (SLC) SQL Server connection settings: one primary live data
 * source and an optional alternative test data source. LoadSettings fills the form from the
 * ERPDataSourceRepository records, and the parent window's save image runs SaveSettings.
 * SaveSettings checks each connection on a BackgroundWorker, writes both records locally, and
 * posts the primary one to the server through ApiHelper. Worker threads read and write controls
 * only through Dispatcher.Invoke, and the shared callBy field tells each worker which control or
 * button started it. During each background job the loading adorner is shown and the input panels
 * are disabled; the completion handler restores them.
 */
using Microsoft.Win32;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using ApiHelper = EvlaVia.Helpers.ApiHelper;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for SLCDataSourceControl.xaml
    /// </summary>
    public partial class SLCDataSourceControl : UserControl
    {
        #region Properties
        private const string cacheKeyName = "EvlaViaEntities";
        List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        /// <summary>
        /// Replaced in UserControl_Loaded by the parent window's control of the same name, so the
        /// adorner this control shows is the window's.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Replaced in UserControl_Loaded by the parent window's "btnSave" image. Its MouseDown
        /// handler is attached on load and detached in UserControl_Unloaded.
        /// </summary>
        Image img = new Image();
        /// <summary>
        /// Holds the Name of the control that started the latest background job. Workers read it to
        /// choose between primary and alternate inputs, so a new job overwrites it for any job
        /// still running.
        /// </summary>
        private string callBy = "";
        #endregion
        #region Constructor
        public SLCDataSourceControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Attaches this control to its host window: it sets the page title, shows the window's
        /// save image and routes its clicks to SaveSettings, then fills the form. It returns early
        /// when no window hosts the control yet.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var parent = Window.GetWindow(this);
            if (parent == null)
            {
                return;
            }
            Label lblPageTitle = parent.FindName("lblPageTitle") as Label;
            loadingControl = parent.FindName("loadingControl") as AdornedControl;
            img = parent.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;
            lblPageTitle.Content = "EvlaViaCentral Connections";
            // The spacer is hidden for Lite and Syteline licences. The end-of-day check runs after
            // it, so an end-of-day licence makes the spacer visible again whatever the ERP name.
            if (Config.License.ERPName == ERPName.Lite.ToString() ||
                Config.License.ERPName == ERPName.Syteline.ToString())
            {
                spacer.Visibility = Visibility.Hidden;
            }
            if (Config.License.IsEndOfDay)
            {
                spacer.Visibility = Visibility.Visible;
            }

            // Sets a default primary database name from the enum member's name. LoadSettings,
            // called next, overwrites it whenever a live SLC record exists.
            lblSLCNewDatabaseName.Content = SLCNewDatabaseName.DralaVo.ToString();
            LoadSettings();
            txtServerName.Focus();
        }

        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Runs SaveSettings_DoWork off the UI thread. The adorner is shown and both panels are
        /// disabled before the worker starts. The completion handler hides the adorner and
        /// re-enables the primary panel, but re-enables the alternative panel only when its
        /// checkbox is ticked, matching what chkAlternative_Click keeps.
        /// </summary>
        private void SaveSettings()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += SaveSettings_DoWork;
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;
                if (chkAlternative.IsChecked.Value)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            };
            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the form, checks the connections, then persists. Every early return happens before
        /// any record or the IsTestSLC flag is written, so a declined or invalid save leaves stored
        /// state unchanged. Any exception is logged and its message is shown, but writes that
        /// finished before the exception stay in place.
        /// </summary>
        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ERPDataSourceRepository dataSourceRepository = new ERPDataSourceRepository();
                bool isWindowsAuthenticated = true, isWindowsAuthenticatedTest = true, isAlternativeDataSource = false, isFixedTest = false;
                var databaseName = string.Empty;
                string serverName = string.Empty;
                string username = string.Empty;
                string password = string.Empty;
                string timeout = string.Empty;
                string databaseNameTest = string.Empty, serverNameTest = string.Empty, usernameTest = string.Empty, passwordTest = string.Empty;

                // WPF controls can only be read on the UI thread, so the values are copied into
                // locals through a synchronous Invoke before the worker uses them.
                Dispatcher.Invoke(new Action(() =>
                {
                    // Any authentication text other than this exact string is treated as Windows
                    // authentication.
                    if (cmbAuthentication.Text == "SQL Server Authentication")
                    {
                        isWindowsAuthenticated = false;
                    }

                    serverName = txtServerName.Text;
                    username = txtUserName.Text;
                    password = txtPassword.Password;
                    timeout = txtTimeOut.Text;
                    databaseName = lblSLCNewDatabaseName.Content.ToString();
                    isAlternativeDataSource = chkAlternative.IsChecked.Value;
                }));

                // Passing false makes a failed primary check ask whether to save anyway. Only a No
                // answer stops the save here.
                if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated, false))
                {
                    return;
                }

                if (isAlternativeDataSource)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticatedTest = false;
                        }

                        serverNameTest = txtAlternateServerName.Text;
                        usernameTest = txtAlternateUserName.Text;
                        passwordTest = txtAlternatePassword.Password;
                        // The test database name comes from the combo box by default. It is
                        // replaced by the text box value when the Fixed radio button is checked,
                        // and isFixedTest records that choice.
                        databaseNameTest = cmbAlternateDatabaseName.Text;

                        if (rdbtnAlternateFixed.IsChecked.Value)
                        {
                            isFixedTest = true;
                            databaseNameTest = txtAlternateDatabaseName.Text;
                        }

                        isAlternativeDataSource = chkAlternative.IsChecked.Value;
                    }));

                    // A blank test database name stops the save before any connection attempt,
                    // because the connection string would have no Initial Catalog to check.
                    if (string.IsNullOrWhiteSpace(databaseNameTest))
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show("Database is missing. Please select database for test data source", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                        return;
                    }

                    if (!IsConnectionSuccessful(serverNameTest, usernameTest, passwordTest, databaseNameTest, isWindowsAuthenticatedTest, false))
                    {
                        return;
                    }
                }

                // The flag is set only after both checks pass. When the alternative checkbox is
                // off, the flag becomes false but any stored test record is left as it was.
                Config.ERP.EvlaViaCentral.IsTestSLC = isAlternativeDataSource;

                //Primary
                ERPDataSource dataSource = dataSourceRepository.GetSLCLiveConnection();
                // Upsert: the existing live record is updated if the repository returns one;
                // otherwise a new record is inserted.
                bool isAdd = false;
                if (dataSource == null)
                {
                    dataSource = new ERPDataSource();
                    isAdd = true;
                }

                dataSource.Server = serverName;
                dataSource.IsWindowsAuthentication = isWindowsAuthenticated;
                dataSource.UserId = username;
                // The password is stored encrypted behind the "enc_" prefix. LoadSettings checks
                // for that prefix to tell encrypted values from plain ones.
                dataSource.Password = "enc_" + EncryptionHelper.Encrypt(password);
                // The primary source always uses a fixed database name; only the test source can
                // be variable.
                dataSource.IsFixed = true;
                dataSource.DatabaseName = databaseName;
                dataSource.IsPrimary = true;
                dataSource.DataSourceType = (int)ERPDataSourceType.SLC;
                // The timeout text is stored in the Port field. For example, "30" stores 30, while
                // "abc" or an empty box stores null.
                if (timeout != string.Empty)
                {
                    if (Int32.TryParse(timeout, out Int32 iValue))
                        dataSource.Port = iValue;
                    else
                        dataSource.Port = null;
                }
                else
                {
                    dataSource.Port = null;
                }

                if (isAdd)
                {
                    dataSourceRepository.Insert(dataSource);
                }
                else
                {
                    dataSourceRepository.Update(dataSource);
                }

                // Save to server
                var apiHelper = new ApiHelper();
                // Sends the primary record to the server using the already prefixed, encrypted
                // password. This call happens after the local write, so if it throws, the local
                // record stays saved and the user sees the error message. CreatedBy uses the
                // contact of the first customer site in the licence.
                apiHelper.AddCustomerSLCERPDataSource(new CustomerSLCERPDataSourceModel()
                {
                    CustomerId = Config.License.CustomerId,
                    Server = dataSource.Server,
                    UserId = dataSource.UserId,
                    Password = dataSource.Password,
                    DatabaseName = dataSource.DatabaseName,
                    IsWindowsAuthentication = dataSource.IsWindowsAuthentication,
                    CreatedBy = Config.License.CustomerSites.FirstOrDefault().ContactName,
                    IPAddress = Utils.GetIPAddress().ToString()
                });

                //// TEST
                if (isAlternativeDataSource)
                {
                    // The test record is upserted the same way as the primary one, but it keeps
                    // the user's Fixed or Variable choice and is marked IsPrimary false.
                    dataSource = dataSourceRepository.GetSLCTestConnection();
                    isAdd = false;
                    if (dataSource == null)
                    {
                        dataSource = new ERPDataSource();
                        isAdd = true;
                    }

                    dataSource.Server = serverNameTest;
                    dataSource.IsWindowsAuthentication = isWindowsAuthenticatedTest;
                    dataSource.UserId = usernameTest;
                    dataSource.Password = "enc_" + EncryptionHelper.Encrypt(passwordTest);
                    dataSource.IsFixed = isFixedTest;
                    dataSource.DatabaseName = databaseNameTest;
                    dataSource.IsPrimary = false;
                    dataSource.DataSourceType = (int)ERPDataSourceType.SLC;

                    if (isAdd)
                    {
                        dataSourceRepository.Insert(dataSource);
                    }
                    else
                    {
                        dataSourceRepository.Update(dataSource);
                    }
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("EvlaViaCentral Data Source has saved successfully.");
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), source: "SaveSettings_DoWork");

                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
        }

        /// <summary>
        /// Fills the form from the stored live and test SLC records and from the IsTestSLC flag. It
        /// runs on load and again after a copy, so it resets the authentication combos to their
        /// first item before applying the stored values.
        /// </summary>
        private void LoadSettings()
        {
            ERPDataSourceRepository dataSourceRepository = new ERPDataSourceRepository();
            // Removing the handler before adding it keeps a single subscription when LoadSettings
            // runs more than once.
            cmbAlternateDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            cmbAlternateDatabaseName.DropDownOpened += ComboBox_DropDownOpened;
            AlternativeDatasource.IsEnabled = false;

            (cmbAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
            (cmbAlternateAuthentication.Items[0] as ComboBoxItem).IsSelected = true;

            ERPDataSource dataSource = dataSourceRepository.GetSLCLiveConnection();
            if (dataSource != null)
            {
                txtServerName.Text = dataSource.Server;
                // Item 1 is selected only for SQL authentication. Changing the selection raises
                // cmbAuthentication_SelectionChanged, which enables the user and password fields.
                if (!dataSource.IsWindowsAuthentication)
                {
                    (cmbAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
                }

                txtUserName.Text = dataSource.UserId;
                var password = dataSource.Password;
                // Only values carrying the "enc_" prefix are decrypted. Any other stored value is
                // shown as it is.
                if (dataSource.Password.StartsWith("enc_"))
                {
                    password = EncryptionHelper.Decrypt(dataSource.Password.Replace("enc_", ""));
                }
                txtPassword.Password = password;

                // The timeout box is filled only when Port has a value, so a null Port leaves
                // whatever text the box already had.
                if (dataSource.Port != null)
                {
                    txtTimeOut.Text = dataSource.Port.ToString();
                }

                lblSLCNewDatabaseName.Content = dataSource.DatabaseName;
            }

            chkAlternative.IsChecked = Config.ERP.EvlaViaCentral.IsTestSLC;
            // The alternative panel follows the stored flag, not whether a test record exists.
            AlternativeDatasource.IsEnabled = chkAlternative.IsChecked.Value;
            
            dataSource = dataSourceRepository.GetSLCTestConnection();
            if (dataSource != null)
            {
                txtAlternateServerName.Text = dataSource.Server;
                if (!dataSource.IsWindowsAuthentication)
                {
                    (cmbAlternateAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
                }

                txtAlternateUserName.Text = dataSource.UserId;
                var cPassword = dataSource.Password;
                if (dataSource.Password.StartsWith("enc_"))
                {
                    cPassword = EncryptionHelper.Decrypt(dataSource.Password.Replace("enc_", ""));
                }
                txtAlternatePassword.Password = cPassword;
                      
                // A fixed test database shows its name in the text box. A variable one adds the
                // name as the only combo item so the combo shows it before the list is ever loaded
                // from the server.
                if (dataSource.IsFixed)
                {
                    rdbtnAlternateFixed.IsChecked = true;
                    txtAlternateDatabaseName.Text = dataSource.DatabaseName;
                }
                else
                {
                    rdbtnAlternateVariable.IsChecked = true;
                    cmbAlternateDatabaseName.Items.Add(dataSource.DatabaseName);
                    cmbAlternateDatabaseName.Text = dataSource.DatabaseName;
                }
            }
        }

        /// <summary>
        /// Starts loading the server's database names for the combo box that was opened. The combo
        /// is disabled and holds only a placeholder item while the worker runs.
        /// </summary>
        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox cmbSender = sender as ComboBox;
            callBy = cmbSender.Name;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += DataSourceComboBoxOpened_DoWork;
            // When the list has items and the combo is closed, this reopens it. The handler is
            // removed around setting IsDropDownOpen, because opening the drop-down raises
            // DropDownOpened again and would start another load.
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                cmbSender.IsEnabled = true;
                if (cmbSender.Items.Count > 0 && cmbSender.IsDropDownOpen == false)
                {
                    cmbSender.DropDownOpened -= ComboBox_DropDownOpened;
                    cmbSender.IsDropDownOpen = true;
                    cmbSender.DropDownOpened += ComboBox_DropDownOpened;
                }
            };
            loadingControl.IsAdornerVisible = true;
            cmbSender.IsEnabled = false;
            cmbSender.Items.Clear();
            cmbSender.Items.Add("(Loading database names...)");
            cmbSender.SelectedIndex = 0;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Lists the databases on the chosen server and puts their names into the combo box named
        /// by callBy. Credentials come from the primary fields when callBy is "cmbDatabaseName" and
        /// from the alternate fields in every other case.
        /// </summary>
        private void DataSourceComboBoxOpened_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Waits one second before connecting. During that time the placeholder item and
                // the disabled combo stay visible.
                System.Threading.Thread.Sleep(1000);
                var serverName = "";
                var username = "";
                var password = "";
                var isWindowsAuthenticated = true;

                Dispatcher.Invoke(new Action(() =>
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
                }));

                DataTable tables = new DataTable("Tables");
                string connectionString = "";
                // No Initial Catalog is given, because the query only needs a server-level view.
                // The password is quoted with its double quotes doubled, so ab"c becomes
                // pwd="ab""c".
                if (!isWindowsAuthenticated)
                {
                    connectionString = $"Server={serverName};uid={username};pwd=\"{password.Replace("\"", "\"\"")}\"";
                }
                else
                {
                    connectionString = $"Server={serverName};Integrated Security=true;";
                }

                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    IDbCommand cmd = con.CreateCommand();
                    cmd.CommandText = "SELECT * FROM sys.Databases";
                    con.Open();

                    // CloseConnection closes the connection when the reader closes. Column 0 of
                    // each row is then taken as the database name.
                    tables.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    // The target defaults to a new ComboBox. It becomes cmbAlternateDatabaseName
                    // only when callBy names that combo box.
                    ComboBox cmbDatabase = new ComboBox();
                    if(callBy == "cmbAlternateDatabaseName")
                    {
                        cmbDatabase = cmbAlternateDatabaseName;
                    }

                    cmbDatabase.Items.Clear();
                    foreach (DataRow row in tables.Rows)
                    {
                        cmbDatabase.Items.Add(row[0].ToString());
                    }
                }));
            }
            catch (SqlException sqlEx)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    ComboBox cmbDatabase = new ComboBox();
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmbDatabase = cmbAlternateDatabaseName;
                    }
                    cmbDatabase.Items.Clear();
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), source: "DataSourceComboBoxOpened_DoWork");

                Dispatcher.Invoke(new Action(() =>
                {
                    ComboBox cmbDatabase = new ComboBox();
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmbDatabase = cmbAlternateDatabaseName;
                    }
                    cmbDatabase.Items.Clear();
                    EvlaViaMessageBox.Show($"Error while loading available databases: {ex.ToString()}", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
        }

        /// <summary>
        /// Opens and closes a connection to check it, with the database set as Initial Catalog.
        /// When IsTestConnection is true, a failure shows an error and returns false. When it is
        /// false (the save path), a failure asks the user whether to keep the data source, and a
        /// Yes answer makes the result true. Dispatcher.Invoke waits for the dialog, so isSuccess
        /// is final before the method returns.
        /// </summary>
        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            bool isSuccess = true;
            string connectionString = "";
            if (isWindowsAuthenticated)
            {
                connectionString = $"Server={serverName};Integrated Security=true;Initial Catalog={databaseName}";
            }
            else
            {
                connectionString = $"Server={serverName};uid={userName};pwd=\"{password.Replace("\"", "\"\"")}\";Initial Catalog={databaseName}";
            }

            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    con.Close();
                }
            }
            catch (SqlException sqlEx)
            {
                isSuccess = false;

                Dispatcher.Invoke(new Action(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                isSuccess = false;

                Dispatcher.Invoke(new Action(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show($"Error: {ex.ToString()}", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                }));
            }

            return isSuccess;
        }

        /// <summary>
        /// Checks that siteRef exists in the site table of the given database, and returns whether
        /// at least one row matched. When IsTestConnection is true, an empty siteRef fails at once
        /// with a prompt. When it is false, connection errors return true without any message.
        /// </summary>
        private bool ValidateSytelineSiteRef(string serverName, string userName, string password, string databaseName, string siteRef, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            if (IsTestConnection && siteRef == string.Empty)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Please enter SiteRef", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
                return false;
            }

            bool isSuccess = true;
            string connectionString = "";
            if (isWindowsAuthenticated)
            {
                connectionString = $"Server={serverName};Integrated Security=true;Initial Catalog={databaseName}";
            }
            else
            {
                connectionString = $"Server={serverName};uid={userName};pwd=\"{password.Replace("\"", "\"\"")}\";Initial Catalog={databaseName}";
            }

            try
            {
                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    con.Open();
                    SqlCommand cmd = new SqlCommand("select * from site where site=@siteRef", con);
                    // The site value is passed as a parameter rather than placed in the SQL text.
                    // A null siteRef is sent as DBNull.
                    cmd.Parameters.AddWithValue("@siteRef", (object)siteRef ?? DBNull.Value);
                    var sdr = cmd.ExecuteReader();
                    isSuccess = sdr.Read();
                    con.Close();

                    if (!isSuccess)
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show("SiteRef is not found", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                isSuccess = false;

                Dispatcher.Invoke(new Action(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        isSuccess = true;
                    }
                }));
            }
            catch (Exception ex)
            {
                isSuccess = false;

                Dispatcher.Invoke(new Action(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show($"Error: {ex.ToString()}", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        isSuccess = true;
                    }
                }));
            }

            return isSuccess;
        }

        /// <summary>
        /// Loads the names of all user tables (sysobjects xtype 'U') and checks them against the
        /// key table list, ignoring case through ToLower. An empty table list returns false.
        /// retValue is not reset between keys, so once the first key, SorMaster, is found, the
        /// later keys cannot turn the result back to false. The result is true exactly when
        /// SorMaster is present.
        /// </summary>
        private bool IsSysProDatabase(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true)
        {
            bool retValue = false;

            List<string> keyTables = "SorMaster,MdnMaster,SorDetail,MdnDetail".Split(',').ToList();
            var connectionString = "";
            if (isWindowsAuthenticated)
            {
                connectionString = $"Server={serverName};Integrated Security=true;";
            }
            else
            {
                connectionString = $"Server={serverName};uid={userName};pwd=\"{password}\";Initial Catalog={databaseName}";
            }

            DataTable tables = new DataTable("Tables");
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                IDbCommand cmd = con.CreateCommand();
                cmd.CommandText = "SELECT * FROM sysobjects WHERE xtype='U' Order by name";
                con.Open();

                tables.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                if (tables.Rows.Count == 0)
                {
                    retValue = false;
                    return retValue;
                }
                else
                {
                    foreach (var key in keyTables)
                    {
                        foreach (var row in tables.Rows)
                        {
                            if (((DataRow)row)["Name"].ToString().ToLower() == key.ToLower())
                            {
                                retValue = true;
                                break;
                            }
                        }

                        if (!retValue)
                        {
                            return retValue;
                        }
                    }
                }
            }

            return retValue;
        }
        #endregion

        #region Events
        /// <summary>
        /// Keeps the alternative panel's enabled state in step with its checkbox. It is also called
        /// directly with null arguments after a copy.
        /// </summary>
        private void chkAlternative_Click(object sender, RoutedEventArgs e)
        {
            AlternativeDatasource.IsEnabled = chkAlternative.IsChecked.Value;
        }

        /// <summary>
        /// Tests the primary or the alternate connection on a BackgroundWorker, chosen by the Name
        /// of the clicked image. "primaryTest" selects the primary fields; any other name selects
        /// the alternate ones. It uses the same busy and restore handling as SaveSettings, and
        /// nothing is saved.
        /// </summary>
        private void Test_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            var bg = new BackgroundWorker();
            var cSender = sender as Image;
            callBy = cSender.Name;

            bg.DoWork += (object o, DoWorkEventArgs ea) =>
            {
                try
                {
                    var isWindowsAuthenticated = true;
                    var databaseName = "";
                    var serverName = ""; 
                    var username = ""; 
                    var password = ""; 
                    var siteRef = ""; 
                    var sytelineVersion = "";

                    Dispatcher.Invoke(new Action(() =>
                    {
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

                            // For the alternate test, the database name follows the same rule as
                            // the save path: the text box when Fixed is checked, otherwise the
                            // combo box text.
                            databaseName = cmbAlternateDatabaseName.Text;
                            if (rdbtnAlternateFixed.IsChecked.Value)
                            {
                                databaseName = txtAlternateDatabaseName.Text;
                            }

                            serverName = txtAlternateServerName.Text;
                            username = txtAlternateUserName.Text;
                            password = txtAlternatePassword.Password;
                        }
                    }));

                    if (Config.License.ERPName == ERPName.Syteline.ToString())
                    {
                        if (sytelineVersion == SytelineVersions.Nine.ToString())
                        {
                            if (!ValidateSytelineSiteRef(serverName, username, password, databaseName, siteRef, isWindowsAuthenticated))
                            {
                                return;
                            }
                        }
                    }

                    // Uses the default IsTestConnection true, so a failure shows an error and is
                    // never offered for saving. A success message appears only when this check
                    // passes.
                    if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated))
                    {
                        return;
                    }

                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show($"Test connection succeeded.");
                    }));
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), source: "Test_MouseDown");

                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                }
            };

            bg.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;
                if (chkAlternative.IsChecked.Value)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            };
            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;
            bg.RunWorkerAsync();
        }

        /// <summary>
        /// Loaded attaches the save handler each time the control is loaded. Detaching it here
        /// stops a reloaded control from saving twice per click.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ConnectionStringControl_MouseDown;
        }

        /// <summary>
        /// Enables the user name and password boxes first, then disables them again when the
        /// selected item is "Windows Authentication". The null check covers a cleared selection.
        /// The item texts must match the strings compared elsewhere through the combo's Text.
        /// </summary>
        private void cmbAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAuthentication.SelectedValue == null)
            {
                return;
            }

            var value = cmbAuthentication.SelectedValue as ComboBoxItem;
            txtUserName.IsEnabled = txtPassword.IsEnabled = true;
            if (value.Content.ToString() == "Windows Authentication")
            {
                txtUserName.IsEnabled = txtPassword.IsEnabled = false;
            }
        }

        private void cmbAlternateAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAlternateAuthentication.SelectedValue == null)
            {
                return;
            }

            var value = cmbAlternateAuthentication.SelectedValue as ComboBoxItem;
            txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = true;
            if (value.Content.ToString() == "Windows Authentication")
            {
                txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = false;
            }
        }

        /// <summary>
        /// The null guard covers the Checked event firing before the text box field has been
        /// assigned, as can happen while InitializeComponent is still running. Checking Fixed shows
        /// the text box and hides the combo; Unchecked does the reverse.
        /// </summary>
        private void rdbtnAlternateFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null)
            {
                return;
            }
            txtAlternateDatabaseName.Visibility = Visibility.Visible;
            cmbAlternateDatabaseName.Visibility = Visibility.Hidden;
        }

        private void rdbtnAlternateFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null)
            {
                return;
            }
            txtAlternateDatabaseName.Visibility = Visibility.Hidden;
            cmbAlternateDatabaseName.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Copies the stored live record into the test record, with no connection check. The
        /// encrypted password is copied as stored, prefix included, so LoadSettings decrypts it the
        /// same way. The copy is marked variable (IsFixed false), and Port is not copied. Nothing
        /// happens when no live record exists.
        /// </summary>
        private void ImgCopyDateSource_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ERPDataSourceRepository dataSourceRepository = new ERPDataSourceRepository();
            ERPDataSource dataSource = dataSourceRepository.GetSLCLiveConnection();
            if (dataSource == null)
            {
                return;
            }

            ERPDataSource dataSourceAlt = dataSourceRepository.GetSLCTestConnection();
            bool isAdd = false;
            if (dataSourceAlt == null)
            {
                dataSourceAlt = new ERPDataSource();
                isAdd = true;
            }

            dataSourceAlt.Server = dataSource.Server;
            dataSourceAlt.UserId = dataSource.UserId;
            dataSourceAlt.Password = dataSource.Password;
            
            dataSourceAlt.IsWindowsAuthentication = dataSource.IsWindowsAuthentication;
            dataSourceAlt.IsFixed = false;
            dataSourceAlt.DatabaseName = dataSource.DatabaseName;
            dataSourceAlt.IsPrimary = false;
            dataSourceAlt.DataSourceType = (int)ERPDataSourceType.SLC;

            if (isAdd)
            {
                dataSourceRepository.Insert(dataSourceAlt);
            }
            else
            {
                dataSourceRepository.Update(dataSourceAlt);
            }
            // The flag is turned on before the reload, so LoadSettings ticks the alternative
            // checkbox and shows the copied values.
            Config.ERP.EvlaViaCentral.IsTestSLC = true;
            LoadSettings();
            chkAlternative_Click(null, null);
            EvlaViaMessageBox.Show("Data Source has been successfully copied.");
        }

        /// <summary>
        /// Deletes only the stored live record, after a confirmation. The test record and the
        /// IsTestSLC flag stay as they were. The form keeps its timeout text and database label;
        /// only the server, user and password boxes are cleared.
        /// </summary>
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ERPDataSourceRepository dataSourceRepository = new ERPDataSourceRepository();
            ERPDataSource dataSource = dataSourceRepository.GetSLCLiveConnection();
            
            if (dataSource == null)
            {
                return;
            }

            if (EvlaViaMessageBox.Show("Are you sure you want to delete Data Source?", "Delete Data Source", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            
            if (dataSource != null)
            {
                dataSourceRepository.Delete(dataSource.Id);
            }

            txtServerName.Text = txtUserName.Text = txtPassword.Password = "";
        }
        #endregion
    }
}
