using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using EvlaVia.Common;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Library.Objects;
using EvlaVia.Prinetra.Library.API;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix.Functions {
    /// <summary>
    /// Interaction logic for ConnectionStringControl.xaml
    /// </summary>
    public partial class ConnectionStringControl {
        #region Global Variables
        private List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        #endregion
        private int currentIndex = 0;
        private const string cacheKeyName = "EvlaViaEntities";
        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();
        private string callBy = "";

        #region Constructor
        public ConnectionStringControl() {
            InitializeComponent();
        }
        #endregion
        #region Control Events
        private void UserControl_Loaded(object sender, RoutedEventArgs e) {
            Window parentWindow = Window.GetWindow(this);

            if (parentWindow == null) {
                return;
            }

            Label lblTitle = parentWindow.FindName("lblPageTitle") as Label;
            loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;

            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;
            lblTitle.Content = "Connections";
            LoadSettings();
            txtAppServer.Focus();
        }

        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e) {
            SaveSettings();
        }

        #endregion

        #region Custom Methods
        private void LoadSettings() {
            cmbDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            cmbAlternateDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            cmbDatabaseName.DropDownOpened += ComboBox_DropDownOpened;
            cmbAlternateDatabaseName.DropDownOpened += ComboBox_DropDownOpened;
            var connectionRepo = new ERPDataSourceRepository();
            lstConnections = connectionRepo.GetAllConnections();
            if (lstConnections.Count == 0) {
                AddNew();
            } else {
                LoadConnectionFromList();
            }

            this.AlternativeDatasource.IsEnabled = false;
            if (Config.ERP.IsAlternativeDataSource) {
                this.chkAlternative.IsChecked = true;
            }

            var ds = connectionRepo.GetPrimaryConnection2();
            if (ds != null) {
                this.txtServerName.Text = ds.Server;
                if (!ds.IsWindowsAuthentication) {
                    (this.cmbAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
                } else {
                    (this.cmbAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
                }
                this.txtUserName.Text = ds.UserId;
                var password = ds.Password;
                if (ds.Password.StartsWith("enc_")) {
                    password = EncryptionHelper.Decrypt(ds.Password.Replace("enc_", ""));
                }
                this.txtPassword.Password = password;
                cmbDatabaseName.Items.Add(ds.DatabaseName);
                cmbDatabaseName.Text = ds.DatabaseName;
                if (ds.IsFixed) {
                    this.rdbtnFixed.IsChecked = true;
                    this.txtDatabaseName.Text = ds.DatabaseName;
                } else {
                    rdbtnVariable.IsChecked = true;
                    this.cmbDatabaseName.Text = ds.DatabaseName;
                }



                txtHost.Text = ds.ApiHost;
                txtHost.ToolTip = ds.ApiHost;
                txtAppServer.Text = ds.AppServer;
                txtCompany.Text = ds.ApiCompany;
                txtAPIKey.Text = ds.ApiKey;
                txtAPIPlant.Text = ds.ApiPlant;
                this.txtAlias.Text = ds.Alias;
                this.chkRW.IsChecked = ds.IsRW;
                txtAPIUserName.Text = ds.ApiUsername;
                password = ds.ApiPassword;
                if (!string.IsNullOrWhiteSpace(password) && password.StartsWith("enc_")) {
                    password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
                }
                txtAPIPassword.Password = password;
            }

        }

        private void SaveSettings() {
            var worker = new BackgroundWorker();
            worker.DoWork += SaveSettings_DoWork;
            worker.RunWorkerCompleted += (o, ea) => {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;
                if (chkAlternative.IsChecked.Value) {
                    this.AlternativeDatasource.IsEnabled = true;
                }
            };
            // load the value and configure the UI
            loadingControl.IsAdornerVisible = true;
            this.spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;
            worker.RunWorkerAsync();


        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e) {

            try {
                var connectionRepo = new ERPDataSourceRepository();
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
                Dispatcher.Invoke(new Action(() => {
                    host = txtHost.Text.Trim().TrimEnd('/');
                    username = txtUserName.Text;
                    password = txtPassword.Password;
                    appServer = txtAppServer.Text;
                    company = txtCompany.Text;
                    apiKey = txtAPIKey.Text;
                    plant = txtAPIPlant.Text;
                    alias = this.txtAlias.Text;
                    isRW = chkRW.IsChecked.GetValueOrDefault();
                    isAlternativeDataSource = chkAlternative.IsChecked.GetValueOrDefault();
                    if (cmbAuthentication.Text == "SQL Server Authentication") {
                        isWindowsAuthenticated = false;
                    }
                    databaseName = cmbDatabaseName.Text;
                    if (rdbtnFixed.IsChecked.Value) {
                        isFixed = true;
                        databaseName = this.txtDatabaseName.Text;
                    }
                    server = txtServerName.Text;
                    apiUsername = txtAPIUserName.Text;
                    apiPassword = txtAPIPassword.Password;
                }));

                if (isAlternativeDataSource) {
                    //save the Current ERP Connection in the list
                    Dispatcher.Invoke(new Action(() => {
                        UpdateConnectionList();
                    }));

                    //save the lstConnections 
                    connectionRepo.UpdateAll(lstConnections);
                }


                Config.ERP.IsAlternativeDataSource = isAlternativeDataSource;
                //save the Primary datasource
                var dataSource = connectionRepo.GetPrimaryConnection2();
                bool isInsert = false;
                if (dataSource == null) {
                    dataSource = new ERPDataSource();
                    isInsert = true;
                }
                dataSource.Server = server;
                dataSource.IsWindowsAuthentication = isWindowsAuthenticated;
                dataSource.UserId = username;
                dataSource.Password = "enc_" + EncryptionHelper.Encrypt(password);
                dataSource.IsFixed = isFixed;
                dataSource.DatabaseName = databaseName;
                dataSource.Alias = alias;
                dataSource.IsRW = isRW;
                dataSource.IsPrimary = true;
                dataSource.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;
                dataSource.ApiHost = host;
                dataSource.AppServer = appServer;
                dataSource.ApiCompany = company;
                dataSource.ApiKey = apiKey;
                dataSource.ApiPlant = plant;
                dataSource.ApiUsername = apiUsername;
                dataSource.ApiPassword = "enc_" + EncryptionHelper.Encrypt(apiPassword);
                if (isInsert) {
                    connectionRepo.Insert(dataSource);
                } else {
                    connectionRepo.Update(dataSource);
                }
                new ObjectGetter().ClearCache();
                if (!Config.ApplicationInfo.IsFormulasConverted) {
                    new FormulaConversion().Convert();
                    Config.ApplicationInfo.IsFormulasConverted = true;
                }

                Dispatcher.Invoke(new Action(() => {
                    EvlaViaMessageBox.Show("Data Source has saved successfully.");
                }));
            } catch (Exception ex) {
                LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");
                Dispatcher.Invoke(new Action(() => {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }));
            }


        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e) {
            var cmbSender = sender as ComboBox;
            callBy = cmbSender.Name;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += DataSourceComboBoxOpened_DoWork;
            worker.RunWorkerCompleted += (o, ea) => {
                loadingControl.IsAdornerVisible = false;
                cmbSender.IsEnabled = true;
                if (cmbSender.Items.Count > 0 && !cmbSender.IsDropDownOpen) {
                    cmbSender.DropDownOpened -= ComboBox_DropDownOpened;
                    cmbSender.IsDropDownOpen = true;
                    cmbSender.DropDownOpened += ComboBox_DropDownOpened;
                }
            };
            // load the value and configure the UI
            loadingControl.IsAdornerVisible = true;
            cmbSender.IsEnabled = false;
            cmbSender.Items.Clear();
            cmbSender.Items.Add("(Loading database names...)");
            cmbSender.SelectedIndex = 0;

            worker.RunWorkerAsync();
        }

        private void DataSourceComboBoxOpened_DoWork(object sender, DoWorkEventArgs e) {
            try {

                Thread.Sleep(1000);
                string serverName = "";
                string username = "";
                string password = "";
                bool isWindowsAuthenticated = true;
                Dispatcher.Invoke(new Action(() => {
                    if (callBy == "cmbDatabaseName") {
                        if (cmbAuthentication.Text == "SQL Server Authentication") {
                            isWindowsAuthenticated = false;
                        }
                        serverName = txtServerName.Text;
                        username = txtUserName.Text;
                        password = txtPassword.Password;
                    } else {
                        if (cmbAlternateAuthentication.Text == "SQL Server Authentication") {
                            isWindowsAuthenticated = false;
                        }
                        serverName = txtAlternateServerName.Text;
                        username = txtAlternateUserName.Text;
                        password = txtAlternatePassword.Password;
                    }
                }));
                DataTable dtTables = new DataTable("Tables");
                string connectionString = "";
                if (!isWindowsAuthenticated) {
                    connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\"", serverName, username, password);
                } else {
                    connectionString = string.Format("Server={0};Integrated Security=true;", serverName);
                }
                using (var conn = new SqlConnection(connectionString)) {
                    var command = conn.CreateCommand();
                    command.CommandText = "SELECT * FROM sys.Databases";
                    conn.Open();
                    dtTables.Load(command.ExecuteReader(CommandBehavior.CloseConnection));
                }
                Dispatcher.Invoke(new Action(() => {
                    var cmb = cmbDatabaseName;
                    if (callBy == "cmbAlternateDatabaseName") {
                        cmb = cmbAlternateDatabaseName;
                    }
                    cmb.Items.Clear();
                    foreach (DataRow dr in dtTables.Rows) {
                        cmb.Items.Add(dr[0].ToString());
                    }
                }));
            } catch (SqlException sqlEx) {
                LogHelper.LogMessage(sqlEx.ToString(), "", "DataSourceComboBoxOpened_DoWork");
                Dispatcher.Invoke(new Action(() => {
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }));
            } catch (Exception ex) {
                LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");
            }

        }

        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true) {
            var isSuccess = true;

            string connectionString = "";
            if (isWindowsAuthenticated) {
                connectionString = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            } else {
                connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password, databaseName);
            }
            try {
                using (var conn = new SqlConnection(connectionString)) {
                    conn.Open();
                    conn.Close();
                }
            } catch (SqlException sqlEx) {
                isSuccess = false;
                Dispatcher.Invoke(new Action(() => {
                    if (IsTestConnection) {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    } else {
                        var rs = EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Hand);
                        if (rs == MessageBoxResult.Yes)
                            isSuccess = true;
                    }
                }));
            } catch (Exception ex) {
                isSuccess = false;
                Dispatcher.Invoke(new Action(() => {
                    if (IsTestConnection) {
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    } else {
                        var rs = EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Hand);
                        if (rs == MessageBoxResult.Yes)
                            isSuccess = true;
                    }
                }));
            }
            return isSuccess;
        }

        private bool ValidateSytelineSiteRef(string serverName, string userName, string password, string databaseName, string siteRef, bool isWindowsAuthenticated = true, bool IsTestConnection = true) {
            //need to check the siteRef
            if (IsTestConnection == true && siteRef == String.Empty) {
                Dispatcher.Invoke(new Action(() => {
                    EvlaViaMessageBox.Show("Please enter SiteRef", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }));
                return false;
            }

            var isSuccess = true;

            string connectionString = "";
            if (isWindowsAuthenticated) {
                connectionString = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            } else {
                connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password, databaseName);
            }
            try {
                using (var conn = new SqlConnection(connectionString)) {
                    conn.Open();
                    var cmd = new SqlCommand("select * from site where site=@siteRef", conn);
                    cmd.Parameters.AddWithValue("@siteRef", siteRef ?? string.Empty);
                    var rdr = cmd.ExecuteReader();
                    isSuccess = rdr.Read();
                    conn.Close();
                    if (!isSuccess) {
                        Dispatcher.Invoke(new Action(() => {
                            EvlaViaMessageBox.Show("SiteRef is not found", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }));
                    }
                }
            } catch (SqlException sqlEx) {
                isSuccess = false;
                Dispatcher.Invoke(new Action(() => {
                    if (IsTestConnection) {
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    } else {
                        isSuccess = true;
                    }
                }));
            } catch (Exception ex) {
                isSuccess = false;
                Dispatcher.Invoke(new Action(() => {
                    if (IsTestConnection) {
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    } else {
                        isSuccess = true;
                    }
                }));
            }
            return isSuccess;
        }

        private bool IsSysProDatabase(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true) {
            bool isOK = false;

            string tableNames = "SorMaster,MdnMaster,SorDetail,MdnDetail";
            var tables = tableNames.Split(',').ToList();
            string connectionString = "";
            if (isWindowsAuthenticated) {
                connectionString = string.Format("Server={0};Integrated Security=true;", serverName);
            } else {
                connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password, databaseName);
            }
            DataTable dtTables = new DataTable("Tables");

            using (var conn = new SqlConnection(connectionString)) {
                var command = conn.CreateCommand();
                command.CommandText = "SELECT * FROM sysobjects WHERE xtype='U' Order by name";
                conn.Open();
                dtTables.Load(command.ExecuteReader(CommandBehavior.CloseConnection));
                if (dtTables.Rows.Count == 0) {
                    isOK = false;
                    return isOK;
                }
                foreach (var table in tables) {
                    isOK = false;
                    foreach (var dr in dtTables.Rows) {
                        if (((DataRow)dr)["Name"].ToString().ToLower() == table.ToLower()) {
                            isOK = true;
                            break;
                        }
                    }
                    if (!isOK) {
                        return false;
                    }
                }
            }

            return isOK;
        }

        private void chkAlternative_Click(object sender, RoutedEventArgs e) {
            this.AlternativeDatasource.IsEnabled = chkAlternative.IsChecked.Value;
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e) {
            var worker = new BackgroundWorker();
            callBy = (sender as Image).Name;
            worker.DoWork += (o, ea) => {
                try {
                    bool isWindowsAuthenticated = true;
                    bool IsAlternativeDatasource = false;
                    string serverName = "";
                    string username = "";
                    string password = "";
                    string databaseName = "";
                    Dispatcher.Invoke(new Action(() => {
                        if (callBy == "primaryTestApi") {
                            serverName = txtAppServer.Text;
                            username = txtAPIUserName.Text;
                            password = txtAPIPassword.Password;
                        } else if (callBy == "primaryTest") {

                            if (cmbAuthentication.Text == "SQL Server Authentication") {
                                isWindowsAuthenticated = false;
                            }
                            databaseName = cmbDatabaseName.Text;
                            if (rdbtnFixed.IsChecked.Value) {
                                databaseName = txtDatabaseName.Text;
                            }
                            serverName = txtServerName.Text;
                            username = txtUserName.Text;
                            password = txtPassword.Password;
                        } else {
                            if (cmbAlternateAuthentication.Text == "SQL Server Authentication") {
                                isWindowsAuthenticated = false;
                            }
                            databaseName = cmbAlternateDatabaseName.Text;
                            if (rdbtnAlternateFixed.IsChecked.Value) {
                                databaseName = txtAlternateDatabaseName.Text;
                            }
                            IsAlternativeDatasource = true;
                            serverName = txtAlternateServerName.Text;
                            username = txtAlternateUserName.Text;
                            password = txtAlternatePassword.Password;
                        }
                    }));

                    if (callBy == "primaryTest" || (callBy == "alternativeTest" && IsAlternativeDatasource)) {
                        if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated)) {
                            return;
                        }
                    } else if (callBy == "primaryTestApi" || (callBy == "alternativeTest" && !IsAlternativeDatasource)) {
                        HttpResponseMessage response = P21CloudToken.TokenCallAsync(serverName, username, password).GetAwaiter().GetResult();
                        if (!response.IsSuccessStatusCode) {
                            var result = response.Content.ReadAsStringAsync().Result;
                            Dispatcher.Invoke(new Action(() => {
                                EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                                loadingControl.IsAdornerVisible = false;
                            }));
                            return;
                        }

                    }
                    Dispatcher.Invoke(new Action(() => {
                        EvlaViaMessageBox.Show("Test connection succeeded.");
                        loadingControl.IsAdornerVisible = false;
                    }));


                } catch (Exception ex) {
                    LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");
                    Dispatcher.Invoke(new Action(() => {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                        loadingControl.IsAdornerVisible = false;
                    }));
                }
            };
            worker.RunWorkerCompleted += (o, ea) => {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;
                if (chkAlternative.IsChecked.Value) {
                    this.AlternativeDatasource.IsEnabled = true;
                }
            };
            // load the value and configure the UI
            loadingControl.IsAdornerVisible = true;
            this.spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e) {
            UpdateConnectionList();
            AddNew();
            currentIndex = lstConnections.Count - 1;
            LoadConnectionFromList();
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e) {
            var rs = EvlaViaMessageBox.Show("Are you sure you want to delete Alternate Data Source?", "Delete Alternate Data Source", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (rs != MessageBoxResult.Yes)
                return;
            var repo = new ERPDataSourceRepository();
            repo.Delete(lstConnections[currentIndex].Id);
            lstConnections.RemoveAt(currentIndex);
            if (lstConnections.Count == 0) {
                this.imgAdd_MouseDown(null, null);
            } else {
                if (currentIndex == lstConnections.Count)
                    currentIndex--;
            }
            LoadConnectionFromList();
        }

        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e) {
            if (currentIndex == lstConnections.Count - 1)
                return;
            UpdateConnectionList();
            currentIndex++;
            LoadConnectionFromList();
        }

        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e) {
            if (currentIndex <= 0)
                return;
            UpdateConnectionList();
            currentIndex--;
            LoadConnectionFromList();
        }

        private void EnabledDisabledPaging() {
            this.imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-disabled.png"));
            this.imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-disabled.PNG"));
            if (currentIndex > 0)
                this.imgPrevious.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control.png"));
            if (currentIndex < lstConnections.Count - 1)
                this.imgNext.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control.PNG"));
        }

        private void LoadConnectionFromList() {
            if (currentIndex >= lstConnections.Count)
                return;
            var dataSource = lstConnections[currentIndex];
            this.lblAlternateDataSource.Content = "ADDITIONAL DATA SOURCE " + (currentIndex + 1).ToString() + " of " + lstConnections.Count.ToString();
            this.txtAlternateServerName.Text = dataSource.Server;
            (this.cmbAlternateAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
            if (!dataSource.IsWindowsAuthentication) {
                (this.cmbAlternateAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
            }
            this.txtAlternateUserName.Text = dataSource.UserId;
            var password = dataSource.Password;
            if (dataSource.Password.StartsWith("enc_")) {
                password = EncryptionHelper.Decrypt(dataSource.Password.Replace("enc_", ""));
            }
            this.txtAlternatePassword.Password = password;
            if (dataSource.IsFixed) {
                this.rdbtnAlternateFixed.IsChecked = true;
                this.txtAlternateDatabaseName.Text = dataSource.DatabaseName;
            } else {
                this.rdbtnAlternateVariable.IsChecked = true;
                this.cmbAlternateDatabaseName.Items.Clear();
                this.cmbAlternateDatabaseName.Items.Add(dataSource.DatabaseName);
                this.cmbAlternateDatabaseName.Text = dataSource.DatabaseName;
            }
            txtAlternateHost.Text = dataSource.ApiHost;
            txtAlternateUserName2.Text = dataSource.ApiUsername;
            password = dataSource.ApiPassword;
            if (!string.IsNullOrWhiteSpace(password) && password.StartsWith("enc_")) {
                password = EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }
            txtAlternatePassword2.Password = password;
            this.txtAlternateAlias.Text = dataSource.Alias;
            this.chkAlternateRW.IsChecked = dataSource.IsRW;

            txtAlternateCompany.Text = dataSource.ApiCompany;
            txtAlternateAppServer.Text = dataSource.AppServer;
            txtAlternateAPIKey.Text = dataSource.ApiKey;
            txtAlternateAPIPlant.Text = dataSource.ApiPlant;
            EnabledDisabledPaging();
        }

        /// <summary>
        /// Add new connection.
        /// </summary>
        private void AddNew() {
            var ds = new ERPDataSource();
            ds.Server = "";
            ds.UserId = "";
            ds.Password = "";
            ds.DatabaseName = "";
            ds.IsWindowsAuthentication = true;
            ds.IsPrimary = false;
            ds.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;
            ds.ERPCompany = "";
            ds.ApiHost = "";
            ds.AppServer = "";
            ds.ApiCompany = "";
            ds.ApiKey = "";
            ds.ApiUsername = "";
            ds.ApiPassword = "";

            lstConnections.Add(ds);
        }

        /// <summary>
        /// Update the Connection Showing on screen to List
        /// </summary>
        private void UpdateConnectionList() {
            if (currentIndex >= lstConnections.Count)
                return;
            var ds = lstConnections[currentIndex];
            ds.Server = this.txtAlternateServerName.Text;
            ds.IsWindowsAuthentication = true;
            if (cmbAlternateAuthentication.Text == "SQL Server Authentication") {
                ds.IsWindowsAuthentication = false;
            }
            ds.UserId = this.txtAlternateUserName.Text;
            ds.Password = "enc_" + EncryptionHelper.Encrypt(this.txtAlternatePassword.Password);
            ds.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;
            if (rdbtnAlternateFixed.IsChecked.Value) {
                ds.IsFixed = true;
                ds.DatabaseName = this.txtAlternateDatabaseName.Text;
            } else {
                ds.IsFixed = false;
                ds.DatabaseName = this.cmbAlternateDatabaseName.Text;
            }

            ds.ApiHost = txtAlternateHost.Text;
            ds.ApiUsername = txtAlternateUserName2.Text;
            ds.ApiPassword = "enc_" + EncryptionHelper.Encrypt(txtAlternatePassword2.Password);
            ds.ApiCompany = txtAlternateCompany.Text;
            ds.AppServer = txtAlternateAppServer.Text;
            ds.ApiKey = txtAlternateAPIKey.Text;
            ds.ApiPlant = txtAlternateAPIPlant.Text;
            ds.Alias = txtAlternateAlias.Text;
            ds.IsRW = this.chkAlternateRW.IsChecked;
        }

        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e) {
            img.MouseDown -= ConnectionStringControl_MouseDown;
        }

        private void cmbAlternateAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (cmbAlternateAuthentication.SelectedValue == null)
                return;
            var item = cmbAlternateAuthentication.SelectedValue as ComboBoxItem;
            txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = true;
            if (item.Content.ToString() == "Windows Authentication") {
                txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = false;
            }
        }

        private void chkIsEndOfDay_Checked(object sender, RoutedEventArgs e) { }

        private void rdbtnAlternateFixed_Checked(object sender, RoutedEventArgs e) {
            if (txtAlternateDatabaseName == null) return;
            this.txtAlternateDatabaseName.Visibility = Visibility.Visible;
            this.cmbAlternateDatabaseName.Visibility = Visibility.Hidden;
        }

        private void rdbtnAlternateFixed_Unchecked(object sender, RoutedEventArgs e) {
            if (txtAlternateDatabaseName == null) return;
            this.txtAlternateDatabaseName.Visibility = Visibility.Hidden;
            this.cmbAlternateDatabaseName.Visibility = Visibility.Visible;
        }

        private void ImgCopyDateSource_MouseDown(object sender, MouseButtonEventArgs e) {
            //save the Primary datasource
            var connectionRepo = new ERPDataSourceRepository();
            var dataSource = connectionRepo.GetPrimaryConnection2();
            if (dataSource == null) {
                return;
            }
            dataSource.IsPrimary = false;
            dataSource.DataSourceType = (int)EvlaVia.Common.Enums.ERPDataSourceType.ERP;
            connectionRepo.Insert(dataSource);
            LoadSettings();
            chkAlternative_Click(null, null);
            EvlaViaMessageBox.Show("Data Source has been successfully copied.");
        }

        private void rdbtnFixed_Checked(object sender, RoutedEventArgs e) {
            if (txtDatabaseName == null) { return; }
            this.txtDatabaseName.Visibility = Visibility.Visible;
            this.cmbDatabaseName.Visibility = Visibility.Hidden;
        }

        private void rdbtnFixed_Unchecked(object sender, RoutedEventArgs e) {
            if (txtDatabaseName == null) { return; }
            this.txtDatabaseName.Visibility = Visibility.Hidden;
            this.cmbDatabaseName.Visibility = Visibility.Visible;
        }

        private void cmbAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (cmbAuthentication.SelectedValue == null)
                return;
            var item = cmbAuthentication.SelectedValue as ComboBoxItem;
            txtUserName.IsEnabled = txtPassword.IsEnabled = true;
            if (item.Content.ToString() == "Windows Authentication") {
                txtUserName.IsEnabled = txtPassword.IsEnabled = false;
            }
        }
    }
}
