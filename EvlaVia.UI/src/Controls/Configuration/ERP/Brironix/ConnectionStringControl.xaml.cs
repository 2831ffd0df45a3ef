using EvlaVia.CarrierApi.Common.Helpers;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Library.Objects;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix
{
    /// <summary>
    /// Interaction logic for ConnectionStringControl.xaml
    /// </summary>
    public partial class ConnectionStringControl : UserControl
    {
        private const string cacheKeyName = "EvlaViaEntities";
        private List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        private AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();
        #region Control Events

        private int currentIndex = 0;

        public ConnectionStringControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window == null) return;

            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;

            lblPageTitle.Content = "Connections";

            LoadSettings();
            txtAppServer.Focus();
        }

        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SaveSettings();
        }

        #endregion Control Events

        #region Settings

        /// <summary>
        /// This method loads all the configured settings from settings manager
        /// </summary>
        private void LoadSettings()
        {
            cmbDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            cmbAlternateDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            cmbDatabaseName.DropDownOpened += ComboBox_DropDownOpened;
            cmbAlternateDatabaseName.DropDownOpened += ComboBox_DropDownOpened;

            ERPDataSourceRepository connectionRepository = new ERPDataSourceRepository();
            lstConnections = connectionRepository.GetAllConnections();

            if (lstConnections.Count == 0)
            {
                AddNew();
            }
            else
            {
                LoadConnectionFromList();
            }
            AlternativeDatasource.IsEnabled = false;
            if (EvlaVia.Configuration.Config.ERP.IsAlternativeDataSource) chkAlternative.IsChecked = true;
            ERPDataSource erpConnection = connectionRepository.GetPrimaryConnection2();
            if (erpConnection != null)
            {
                txtServerName.Text = erpConnection.Server;
                if (!erpConnection.IsWindowsAuthentication)
                {
                    (cmbAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
                }
                else
                {
                    (cmbAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
                }
                txtUserName.Text = erpConnection.UserId;
                string password = erpConnection.Password;
                if (erpConnection.Password.StartsWith("enc_"))
                {
                    password = EncryptionHelper.Decrypt(erpConnection.Password.Replace("enc_", ""));
                }
                txtPassword.Password = password;

                cmbDatabaseName.Items.Add(erpConnection.DatabaseName);
                cmbDatabaseName.Text = erpConnection.DatabaseName;

                if (erpConnection.IsFixed)
                {
                    rdbtnFixed.IsChecked = true;
                    txtDatabaseName.Text = erpConnection.DatabaseName;
                }
                else
                {
                    rdbtnVariable.IsChecked = true;
                    cmbDatabaseName.Text = erpConnection.DatabaseName;
                }

                txtHost.Text = erpConnection.ApiHost;
                txtHost.ToolTip = erpConnection.ApiHost;
                txtAppServer.Text = erpConnection.AppServer;
                txtCompany.Text = erpConnection.ApiCompany;
                txtAPIKey.Text = erpConnection.ApiKey;
                txtAPIPlant.Text = erpConnection.ApiPlant;
                txtAlias.Text = erpConnection.Alias;
                chkRW.IsChecked = erpConnection.IsRW;

                txtAPIUserName.Text = erpConnection.ApiUsername;
                password = erpConnection.ApiPassword;
                if (!string.IsNullOrWhiteSpace(password) && password.StartsWith("enc_"))
                {
                    password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
                }
                txtAPIPassword.Password = password;
            }
        }

        private void SaveSettings()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(SaveSettings_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;
                if ((bool)chkAlternative.IsChecked)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            });
            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;

            worker.RunWorkerAsync();
        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ERPDataSourceRepository connectionRepository = new ERPDataSourceRepository();

                bool isWindowsAuthenticated = true;
                bool isAlternativeDataSource = false;
                bool isFixed = false;
                bool isRW = false;

                string host = "";
                string username = "";
                string password = "";
                string appServer = "";
                string company = "";
                string apiKey = "";
                string plant = "";
                string alias = "";
                string databaseName = "";
                string server = "";
                string apiUsername = "";
                string apiPassword = "";

                Dispatcher.Invoke(new Action(() =>
                {
                    host = txtHost.Text.Trim().TrimEnd('/');
                    username = txtUserName.Text;
                    password = txtPassword.Password;
                    appServer = txtAppServer.Text;
                    company = txtCompany.Text;
                    apiKey = txtAPIKey.Text;
                    plant = txtAPIPlant.Text;
                    alias = txtAlias.Text;
                    isRW = chkRW.IsChecked.GetValueOrDefault();
                    isAlternativeDataSource = chkAlternative.IsChecked.GetValueOrDefault();
                    if (cmbAuthentication.Text == "SQL Server Authentication")
                    {
                        isWindowsAuthenticated = false;
                    }

                    databaseName = cmbDatabaseName.Text;
                    if (rdbtnFixed.IsChecked.Value)
                    {
                        isFixed = true;
                        databaseName = txtDatabaseName.Text;
                    }
                    server = txtServerName.Text;
                    apiUsername = txtAPIUserName.Text;
                    apiPassword = txtAPIPassword.Password;
                }));

                if (isAlternativeDataSource)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        UpdateConnectionList();
                    }));

                    connectionRepository.UpdateAll(lstConnections);
                }

                EvlaVia.Configuration.Config.ERP.IsAlternativeDataSource = isAlternativeDataSource;
                ERPDataSource erpConnection = connectionRepository.GetPrimaryConnection2();
                bool isNew = false;

                if (erpConnection == null)
                {
                    erpConnection = new ERPDataSource();
                    isNew = true;
                }

                erpConnection.Server = server;
                erpConnection.IsWindowsAuthentication = isWindowsAuthenticated;
                erpConnection.UserId = username;
                erpConnection.Password = "enc_" + EncryptionHelper.Encrypt(password);
                erpConnection.IsFixed = isFixed;
                erpConnection.DatabaseName = databaseName;
                erpConnection.Alias = alias;
                erpConnection.IsRW = isRW;
                erpConnection.IsPrimary = true;
                erpConnection.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;

                erpConnection.ApiHost = host;
                erpConnection.AppServer = appServer;
                erpConnection.ApiCompany = company;
                erpConnection.ApiKey = apiKey;
                erpConnection.ApiPlant = plant;
                erpConnection.ApiUsername = apiUsername;
                erpConnection.ApiPassword = "enc_" + EncryptionHelper.Encrypt(apiPassword);

                if (isNew)
                    connectionRepository.Insert(erpConnection);
                else
                    connectionRepository.Update(erpConnection);

                ObjectGetter og = new ObjectGetter();
                og.ClearCache();

                if (!EvlaVia.Configuration.Config.ApplicationInfo.IsFormulasConverted)
                {
                    FormulaConversion fc = new FormulaConversion();
                    fc.Convert();
                    EvlaVia.Configuration.Config.ApplicationInfo.IsFormulasConverted = true;
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Data Source has saved successfully.");
                }));
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");
                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox cmbSender = sender as ComboBox;
            callBy = cmbSender.Name;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(DataSourceComboBoxOpened_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                cmbSender.IsEnabled = true;
                if (cmbSender.Items.Count > 0 && !cmbSender.IsDropDownOpen)
                {
                    cmbSender.DropDownOpened -= ComboBox_DropDownOpened;
                    cmbSender.IsDropDownOpen = true;
                    cmbSender.DropDownOpened += ComboBox_DropDownOpened;
                }
            });

            loadingControl.IsAdornerVisible = true;
            cmbSender.IsEnabled = false;
            cmbSender.Items.Clear();
            cmbSender.Items.Add("(Loading database names...)");
            cmbSender.SelectedIndex = 0;

            worker.RunWorkerAsync();
        }

        private void DataSourceComboBoxOpened_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                System.Threading.Thread.Sleep(1000);

                string serverName = "";
                string username = "";
                string password = "";
                bool isWindowsAuthenticated = true;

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

                if (!isWindowsAuthenticated)
                {
                    connectionString = string.Format("Server={0};uid={1};pwd={2}", serverName, username, password);
                }
                else
                {
                    connectionString = string.Format("Server={0};Integrated Security=true;", serverName);
                }

                using (SqlConnection con = new SqlConnection(connectionString))
                {
                    IDbCommand cmd = con.CreateCommand();
                    cmd.CommandText = "SELECT * FROM sys.Databases";
                    con.Open();
                    tables.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    ComboBox cmb = cmbDatabaseName;
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmb = cmbAlternateDatabaseName;
                    }
                    cmb.Items.Clear();
                    foreach (DataRow dr in tables.Rows)
                    {
                        cmb.Items.Add(dr[0].ToString());
                    }
                }));
            }
            catch (SqlException ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");
                Dispatcher.Invoke(new Action(() =>
                {
                    (callBy == "cmbAlternateDatabaseName" ? cmbAlternateDatabaseName : cmbDatabaseName).Items.Clear();
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");
            }
        }

        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            bool isSuccess = true;
            string sqlConnectionString = "";

            if (isWindowsAuthenticated)
            {
                sqlConnectionString = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                sqlConnectionString = string.Format("Server={0};uid={1};pwd={2};Initial Catalog={3}", serverName, userName, password, databaseName);
            }

            try
            {
                using (SqlConnection _sqlConn = new SqlConnection(sqlConnectionString))
                {
                    _sqlConn.Open();
                    _sqlConn.Close();
                }
            }
            catch (SqlException)
            {
                isSuccess = false;
                Dispatcher.Invoke(new Action(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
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
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                    {
                        isSuccess = true;
                    }
                }));
            }

            return isSuccess;
        }

        private bool ValidateSytelineSiteRef(string serverName, string userName, string password, string databaseName, string siteRef, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            bool isSuccess = true;
            if (IsTestConnection && siteRef == string.Empty)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Please enter SiteRef", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
                return false;
            }

            string sqlConnectionString = "";

            if (isWindowsAuthenticated)
            {
                sqlConnectionString = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                sqlConnectionString = string.Format("Server={0};uid={1};pwd={2};Initial Catalog={3}", serverName, userName, password, databaseName);
            }

            try
            {
                using (SqlConnection _sqlConn = new SqlConnection(sqlConnectionString))
                {
                    _sqlConn.Open();
                    string query = "select * from site where site=@siteRef";
                    SqlCommand cmd = new SqlCommand(query, _sqlConn);
                    cmd.Parameters.AddWithValue("@siteRef", (object)siteRef ?? DBNull.Value);
                    SqlDataReader dtReader = cmd.ExecuteReader();

                    /* Read() method should return True... Meaning there is something in Reader */
                    isSuccess = dtReader.Read();
                    _sqlConn.Close();

                    if (!isSuccess)
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show("SiteRef is not found", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                }
            }
            catch (SqlException)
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
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        isSuccess = true;
                    }
                }));
            }

            return isSuccess;
        }

        private bool IsSysProDatabase(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true)
        {
            bool isSuccess = false;
            List<string> sysProDatabases = "SorMaster,MdnMaster,SorDetail,MdnDetail".Split(',').ToList();
            string connectionString = "";
            if (isWindowsAuthenticated)
            {
                connectionString = string.Format("Server={0};Integrated Security=true;", serverName);
            }
            else
            {
                connectionString = string.Format("Server={0};uid={1};pwd={2};Initial Catalog={3}", serverName, userName, password, databaseName);
            }

            DataTable dtTables = new DataTable("Tables");
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                IDbCommand cmd = con.CreateCommand();
                cmd.CommandText = "SELECT * FROM sysobjects WHERE xtype='U' Order by name";
                con.Open();
                dtTables.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));

                if (dtTables.Rows.Count == 0)
                {
                    isSuccess = false;
                    return isSuccess;
                }

                foreach (string spDatabase in sysProDatabases)
                {
                    foreach (DataRow dr in dtTables.Rows)
                    {
                        if (dr["Name"].ToString().ToLower() == spDatabase.ToLower())
                        {
                            isSuccess = true;
                            break;
                        }
                    }
                    if (!isSuccess) return false;
                }
            }
            return isSuccess;
        }

        #endregion Settings

        private void chkAlternative_Click(object sender, RoutedEventArgs e)
        {
            AlternativeDatasource.IsEnabled = (bool)chkAlternative.IsChecked;
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();

            callBy = ((Image)sender).Name;
            worker.DoWork += new DoWorkEventHandler((o, ea) =>
            {
                try
                {
                    bool isWindowsAuthenticated = true;
                    bool isPostTransactionScript = false;
                    string serverName = "";
                    string username = "";
                    string password = "";
                    string databaseName = "";

                    Dispatcher.Invoke(new Action(() =>
                    {
                        if (callBy == "primaryTestApi")
                        {
                            serverName = txtAppServer.Text;
                            username = txtAPIUserName.Text;
                            password = txtAPIPassword.Password;
                        }
                        else if (callBy == "primaryTest")
                        {
                            if (cmbAuthentication.Text == "SQL Server Authentication")
                            {
                                isWindowsAuthenticated = false;
                            }

                            databaseName = cmbDatabaseName.Text;
                            if (rdbtnFixed.IsChecked.Value)
                            {
                                databaseName = txtDatabaseName.Text;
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

                            databaseName = cmbAlternateDatabaseName.Text;
                            if (rdbtnAlternateFixed.IsChecked.Value)
                            {
                                databaseName = txtAlternateDatabaseName.Text;
                            }
                            serverName = txtAlternateServerName.Text;
                            username = txtAlternateUserName.Text;
                            password = txtAlternatePassword.Password;
                            isPostTransactionScript = callBy == "alternativeTest";
                            if (!isPostTransactionScript)
                            {
                                serverName = txtAlternateAppServer.Text;
                                username = txtAlternateUserName2.Text;
                                password = txtAlternatePassword2.Password;
                            }
                        }
                    }));

                    if (callBy == "primaryTest" || (callBy == "alternativeTest" & isPostTransactionScript))
                    {
                        if (IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated) == false)
                        {
                            Dispatcher.Invoke(new Action(() =>
                            {
                                loadingControl.IsAdornerVisible = false;
                            }));
                            return;
                        }
                    }

                    else if (callBy == "primaryTestApi" || (callBy == "AlternateTestApi" && !isPostTransactionScript))
                    {
                        HttpResponseMessage response = EvlaVia.Prinetra.Library.API.Models.P21CloudToken.TokenCallAsync(serverName, username, password).GetAwaiter().GetResult();
                        if (!response.IsSuccessStatusCode)
                        {
                            string error = response.Content.ReadAsStringAsync().Result;
                            Dispatcher.Invoke(new Action(() =>
                            {
                                EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                loadingControl.IsAdornerVisible = false;
                            }));
                            return;
                        }
                    }
                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show("Test connection succeeded.");
                        loadingControl.IsAdornerVisible = false;
                    }));
                }
                catch (Exception ex)
                {
                    EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");
                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        loadingControl.IsAdornerVisible = false;
                    }));
                }
            });

            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((o, ea) =>
            {
                spPrimaryDataSource.IsEnabled = true;
                if ((bool)chkAlternative.IsChecked)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            });
            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;

            worker.RunWorkerAsync();
        }

        private string callBy = "";
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            UpdateConnectionList();
            AddNew();
            currentIndex = lstConnections.Count - 1;
            LoadConnectionFromList();
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MessageBoxResult result = EvlaViaMessageBox.Show("Are you sure you want to delete Alternate Data Source?", "Delete Alternate Data Source", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result != MessageBoxResult.Yes) return;

            ERPDataSourceRepository connectionRepository = new ERPDataSourceRepository();

            connectionRepository.Delete(lstConnections[currentIndex].Id);
            lstConnections.RemoveAt(currentIndex);

            if (lstConnections.Count == 0)
                imgAdd_MouseDown(null, null);
            else if (currentIndex == lstConnections.Count)
                currentIndex--;

            LoadConnectionFromList();
        }

        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex == lstConnections.Count - 1)
                return;

            UpdateConnectionList();
            currentIndex++;
            LoadConnectionFromList();
        }

        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex <= 0)
                return;

            UpdateConnectionList();
            currentIndex--;
            LoadConnectionFromList();
        }

        private void EnabledDisabledPaging()
        {
            imgPrevious.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-disabled.png"));
            imgNext.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-disabled.PNG"));

            if (currentIndex > 0) imgPrevious.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control.png"));
            if (currentIndex < lstConnections.Count - 1) imgNext.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control.PNG"));
        }

        private void LoadConnectionFromList()
        {
            if (currentIndex >= lstConnections.Count) return;

            ERPDataSource erpConnection = lstConnections[currentIndex];

            lblAlternateDataSource.Content = "ADDITIONAL DATA SOURCE " + (currentIndex + 1).ToString() + " of " + lstConnections.Count.ToString();
            txtAlternateServerName.Text = erpConnection.Server;

            (cmbAlternateAuthentication.Items[0] as ComboBoxItem).IsSelected = true;

            if (!erpConnection.IsWindowsAuthentication)
            {
                (cmbAlternateAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
            }
            txtAlternateUserName.Text = erpConnection.UserId;
            string password = erpConnection.Password;
            if (erpConnection.Password.StartsWith("enc_"))
            {
                password = EncryptionHelper.Decrypt(erpConnection.Password.Replace("enc_", ""));
            }
            txtAlternatePassword.Password = password;

            if (erpConnection.IsFixed)
            {
                rdbtnAlternateFixed.IsChecked = true;
                txtAlternateDatabaseName.Text = erpConnection.DatabaseName;
            }
            else
            {
                rdbtnAlternateVariable.IsChecked = true;
                cmbAlternateDatabaseName.Items.Clear();
                cmbAlternateDatabaseName.Items.Add(erpConnection.DatabaseName);
                cmbAlternateDatabaseName.Text = erpConnection.DatabaseName;
            }

            txtAlternateHost.Text = erpConnection.ApiHost;
            txtAlternateUserName2.Text = erpConnection.ApiUsername;
            password = erpConnection.ApiPassword;
            if (!string.IsNullOrWhiteSpace(password) && password.StartsWith("enc_"))
            {
                password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }
            txtAlternatePassword2.Password = password;
            txtAlternateAlias.Text = erpConnection.Alias;
            chkAlternateRW.IsChecked = erpConnection.IsRW;
            txtAlternateCompany.Text = erpConnection.ApiCompany;
            txtAlternateAppServer.Text = erpConnection.AppServer;
            txtAlternateAPIKey.Text = erpConnection.ApiKey;
            txtAlternateAPIPlant.Text = erpConnection.ApiPlant;

            EnabledDisabledPaging();
        }

        private void AddNew()
        {
            ERPDataSource erpConnection = new ERPDataSource();
            erpConnection.Server = "";
            erpConnection.UserId = "";
            erpConnection.Password = "";
            erpConnection.DatabaseName = "";
            erpConnection.IsWindowsAuthentication = true;
            erpConnection.IsPrimary = false;
            erpConnection.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;
            erpConnection.ERPCompany = "";

            erpConnection.ApiHost = "";
            erpConnection.AppServer = "";
            erpConnection.ApiCompany = "";
            erpConnection.ApiKey = "";
            erpConnection.ApiUsername = "";
            erpConnection.ApiPassword = "";

            lstConnections.Add(erpConnection);
        }

        private void UpdateConnectionList()
        {
            if (currentIndex >= lstConnections.Count) return;

            ERPDataSource erpConnection = lstConnections[currentIndex];

            erpConnection.Server = txtAlternateServerName.Text;
            erpConnection.IsWindowsAuthentication = true;
            if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
            {
                erpConnection.IsWindowsAuthentication = false;
            }
            erpConnection.UserId = txtAlternateUserName.Text;
            erpConnection.Password = "enc_" + EncryptionHelper.Encrypt(txtAlternatePassword.Password);
            erpConnection.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;

            if (rdbtnAlternateFixed.IsChecked.Value)
            {
                erpConnection.IsFixed = true;
                erpConnection.DatabaseName = txtAlternateDatabaseName.Text;
            }
            else
            {
                erpConnection.IsFixed = false;
                erpConnection.DatabaseName = cmbAlternateDatabaseName.Text;
            }

            erpConnection.ApiHost = txtAlternateHost.Text;
            erpConnection.ApiUsername = txtAlternateUserName2.Text;
            erpConnection.ApiPassword = "enc_" + EncryptionHelper.Encrypt(txtAlternatePassword2.Password);
            erpConnection.ApiCompany = txtAlternateCompany.Text;
            erpConnection.AppServer = txtAlternateAppServer.Text;
            erpConnection.ApiKey = txtAlternateAPIKey.Text;
            erpConnection.ApiPlant = txtAlternateAPIPlant.Text;
            erpConnection.Alias = txtAlternateAlias.Text;
            erpConnection.IsRW = chkAlternateRW.IsChecked;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ConnectionStringControl_MouseDown; ;
        }

        private void cmbAlternateAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAlternateAuthentication.SelectedValue == null) return;
            var selectedItem = cmbAlternateAuthentication.SelectedValue as ComboBoxItem;
            txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = true;
            if (selectedItem.Content.ToString() == "Windows Authentication")
            {
                txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = false;
            }
        }
        private void chkIsEndOfDay_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void rdbtnAlternateFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null) return;
            txtAlternateDatabaseName.Visibility = Visibility.Visible;
            cmbAlternateDatabaseName.Visibility = Visibility.Hidden;
        }

        private void rdbtnAlternateFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null) return;
            txtAlternateDatabaseName.Visibility = Visibility.Hidden;
            cmbAlternateDatabaseName.Visibility = Visibility.Visible;
        }
        private void ImgCopyDateSource_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ERPDataSourceRepository erpRepo = new ERPDataSourceRepository();
            ERPDataSource erpConnection = erpRepo.GetPrimaryConnection2();
            if (erpConnection == null) return;
            erpConnection.IsPrimary = false;
            erpConnection.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;
            erpRepo.Insert(erpConnection);
            LoadSettings();
            chkAlternative_Click(null, null);

            EvlaViaMessageBox.Show("Data Source has been successfully copied.");
        }

        private void rdbtnFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (txtDatabaseName == null) return;
            txtDatabaseName.Visibility = Visibility.Visible;
            cmbDatabaseName.Visibility = Visibility.Hidden;
        }

        private void rdbtnFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (txtDatabaseName == null) return;
            txtDatabaseName.Visibility = Visibility.Hidden;
            cmbDatabaseName.Visibility = Visibility.Visible;
        }

        private void cmbAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAuthentication.SelectedValue == null) return;
            var selectedItem = cmbAuthentication.SelectedValue as ComboBoxItem;
            txtUserName.IsEnabled = txtPassword.IsEnabled = true;
            if (selectedItem.Content.ToString() == "Windows Authentication")
            {
                txtUserName.IsEnabled = txtPassword.IsEnabled = false;
            }
        }
    }
}
