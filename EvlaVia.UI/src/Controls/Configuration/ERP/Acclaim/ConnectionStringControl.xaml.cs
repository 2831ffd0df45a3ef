using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library.Objects;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Acclaim
{
    /// <summary>
    /// Interaction logic for ConnectionStringControl.xaml
    /// </summary>
    public partial class ConnectionStringControl : UserControl
    {
        #region Private Member Variables 

        List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();
        private string callBy = "";
        private int currentIndex = 0;
        const string cacheKeyName = "EvlaViaEntities";

        #endregion

        #region Constructor

        public ConnectionStringControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Load and unload events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var win = Window.GetWindow(this);
            if (win == null)
            {
                return;
            }
            var lblPageTitle = win.FindName("lblPageTitle") as Label;
            this.loadingControl = win.FindName("loadingControl") as AdornedControl;
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;
            lblPageTitle.Content = "Connections";

            LoadSettings();
            txtServerName.Focus();
        }
        #endregion
        void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pro = new PasswordProtectionWindow("CustomerCofig");
                if (!pro.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
        }

        #region Private Methods

        /// <summary>
        /// Load form settings
        /// </summary>
        private void LoadSettings()
        {

            cmbAlternateDatabaseName.DropDownOpened += new EventHandler(ComboBox_DropDownOpened);
            var _dataSourceRepo = new ERPDataSourceRepository();
            lstConnections = _dataSourceRepo.GetAllConnections();

            if (lstConnections.Count == 0)
            {
                AddNew();
            }
            else
            {
                LoadConnectionFromList();
            }

            AlternativeDatasource.IsEnabled = false;
            if (Config.ERP.IsAlternativeDataSource)
            {
                chkAlternative.IsChecked = true;
            }


            var primaryDataSource = _dataSourceRepo.GetPrimaryConnection();
            if (primaryDataSource == null)
            {
                return;
            }
            this.txtServerName.Text = primaryDataSource.Server;
            this.txtUserName.Text = primaryDataSource.UserId;
            string pass = primaryDataSource.Password;
            if (primaryDataSource.Password.StartsWith("enc_"))
            {
                pass = EncryptionHelper.Decrypt(primaryDataSource.Password.Replace("enc_", ""));
            }
            this.txtPassword.Password = pass;
            txtUnixServer.Text = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixServer;
            txtUnixUserName.Text = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixUserName;
            txtUnixPassword.Password = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixPassword;
            cmbSystemNumber.Text = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixSystemNumber;
            txtFileDirectory.Text = Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixFileDirectory;

        }

        /// <summary>
        /// Save form settings
        /// </summary>
        private void SaveSettings()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(SaveSettings_DoWork);
            backgroundWorker.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
            {

                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;
            backgroundWorker.RunWorkerAsync();
        }

        void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var _dataSourceRepo = new ERPDataSourceRepository();
                bool isWindowsAuthenticated = true;
                bool isAlternativeDataSource = false;
                bool isFixed = false;
                string databaseName = "";
                string serverName = "";
                string username = "";
                string password = "";
                Dispatcher.Invoke(new Action(() =>
                {
                    serverName = txtServerName.Text;
                    username = txtUserName.Text;
                    password = txtPassword.Password;
                    isAlternativeDataSource = chkAlternative.IsChecked.Value;
                    Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixServer = txtUnixServer.Text;
                    Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixUserName = txtUnixUserName.Text;
                    Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixPassword = txtUnixPassword.Password;
                    Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixSystemNumber = cmbSystemNumber.Text;
                    Config.ERP.Acclaim.OrderOptions.OrderProcessing.AixProcessing.AixFileDirectory = txtFileDirectory.Text;
                }));
                if (!IsConnectionSuccessful(serverName, username, password, "", isWindowsAuthenticated, false, "primaryTest"))
                {
                    return;
                }

                if (isAlternativeDataSource)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        UpdateConnectionList();
                    }));
                    _dataSourceRepo.UpdateAll(lstConnections);
                }

                Config.ERP.IsAlternativeDataSource = isAlternativeDataSource;

                var primaryDataSource = _dataSourceRepo.GetPrimaryConnection();
                bool isInsert = false;
                if (primaryDataSource == null)
                {
                    primaryDataSource = new ERPDataSource();
                    isInsert = true;
                }


                primaryDataSource.Server = serverName;
                primaryDataSource.IsWindowsAuthentication = isWindowsAuthenticated;
                primaryDataSource.UserId = username;
                primaryDataSource.Password = "enc_" + EncryptionHelper.Encrypt(password);
                primaryDataSource.IsFixed = isFixed;
                primaryDataSource.DatabaseName = databaseName;
                primaryDataSource.IsPrimary = true;
                primaryDataSource.DataSourceType = (int)ERPDataSourceType.ERP;
                if (isInsert)
                {
                    _dataSourceRepo.Insert(primaryDataSource);
                }
                else
                {
                    _dataSourceRepo.Update(primaryDataSource);
                }




                ObjectGetter objectGetter = new ObjectGetter();
                objectGetter.ClearCache();

                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Data Source has saved successfully.");
                }));

            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");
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

            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(DataSourceComboBoxOpened_DoWork);
            backgroundWorker.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
            {
                loadingControl.IsAdornerVisible = false;
                cmbSender.IsEnabled = true;

                if (cmbSender.Items.Count > 0 && !cmbSender.IsDropDownOpen)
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
            backgroundWorker.RunWorkerAsync();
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
                    if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                    {
                        isWindowsAuthenticated = false;
                    }

                    serverName = txtAlternateServerName.Text;
                    username = txtAlternateUserName.Text;
                    password = txtAlternatePassword.Password;
                }));

                DataTable databases = new DataTable("Tables");
                string _connectionString = "";
                if (!isWindowsAuthenticated)
                {
                    _connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\"", serverName, username, password.Replace("\"", "\"\""));
                }
                else
                {
                    _connectionString = string.Format("Server={0};Integrated Security=true;", serverName);
                }

                using (SqlConnection c = new SqlConnection(_connectionString))
                {
                    var command = c.CreateCommand();
                    command.CommandText = "SELECT * FROM sys.Databases";
                    c.Open();
                    databases.Load(command.ExecuteReader(CommandBehavior.CloseConnection));
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    ComboBox cmbBox = cmbAlternateDatabaseName;
                    cmbBox.Items.Clear();
                    foreach (DataRow dr in databases.Rows)
                    {
                        cmbBox.Items.Add(dr[0].ToString());
                    }
                }));

            }
            catch (SqlException)
            {
                Dispatcher.Invoke(new Action(() =>
                {
                    cmbAlternateDatabaseName.Items.Clear();
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");
                Dispatcher.Invoke(new Action(() =>
                {
                    cmbAlternateDatabaseName.Items.Clear();
                    EvlaViaMessageBox.Show("Error while loading available databases: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
        }

        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true, string callBy = "")
        {
            bool isSuccess = true;
            string connectionString = "";

            if (isWindowsAuthenticated)
            {
                connectionString = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password.Replace("\"", "\"\""), databaseName);
            }

            try
            {
                if (callBy == "primaryTest")
                {
                    connectionString = string.Format("dsn={0};UID={1};PWD=\"{2}\";", serverName, userName, password);
                    using (var c = new OdbcConnection(connectionString))
                    {
                        c.Open();
                        c.Close();
                    }
                }
                else
                {
                    using (SqlConnection c = new SqlConnection(connectionString))
                    {
                        c.Open();
                        c.Close();
                    }
                }
            }
            catch (OdbcException)
            {
                isSuccess = false;
                Dispatcher.Invoke(new Action(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show("Connection error. Check odbc dsn & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        if (EvlaViaMessageBox.Show("Your odbc dns is not valid. Do you want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                }));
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
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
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
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    else
                    {
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        {
                            isSuccess = true;
                        }
                    }
                }));
            }

            return isSuccess;
        }


        #endregion

        private void chkAlternative_Click(object sender, RoutedEventArgs e)
        {
            AlternativeDatasource.IsEnabled = chkAlternative.IsChecked.Value;
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            callBy = (sender as Image).Name;
            backgroundWorker.DoWork += delegate (object o, DoWorkEventArgs ea)
            {
                try
                {
                    bool isWindowsAuthenticated = true;
                    string databaseName = "";
                    string serverName = "";
                    string username = "";
                    string password = "";
                    Dispatcher.Invoke(new Action(() =>
                    {
                        if (callBy == "primaryTest")
                        {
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
                        }

                    }));

                    if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated, true, callBy))
                    {
                        return;
                    }
                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show("Test connection succeeded.");
                    }));

                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");
                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                }
            };
            backgroundWorker.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
            {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;

            backgroundWorker.RunWorkerAsync();
        }
        private void LoadConnectionFromList()
        {
            if (currentIndex >= lstConnections.Count)
            {
                return;
            }

            ERPDataSource connectionInfo = lstConnections[currentIndex];
            this.txtAlternateServerName.Text = connectionInfo.Server;
            (cmbAlternateAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
            if (!connectionInfo.IsWindowsAuthentication)
            {
                (cmbAlternateAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
            }
            this.txtAlternateUserName.Text = connectionInfo.UserId;
            string pass = connectionInfo.Password;
            if (connectionInfo.Password.StartsWith("enc_"))
            {
                pass = EncryptionHelper.Decrypt(connectionInfo.Password.Replace("enc_", ""));
            }
            this.txtAlternatePassword.Password = pass;
            if (connectionInfo.DataSourceType == (int)ERPDataSourceType.PostTransaction)
            {
                chkPostTransactionScriptDatasource.IsChecked = true;
            }
            else
            {                
                chkPostTransactionScriptDatasource.IsChecked = false;
            }

            ChkOther_Checked(null, null);
            if (connectionInfo.IsFixed)
            {
                rdbtnAlternateFixed.IsChecked = true;
                txtAlternateDatabaseName.Text = connectionInfo.DatabaseName;
            }
            else
            {
                rdbtnAlternateVariable.IsChecked = true;
                cmbAlternateDatabaseName.Items.Clear();
                cmbAlternateDatabaseName.Items.Add(connectionInfo.DatabaseName);
                cmbAlternateDatabaseName.Text = connectionInfo.DatabaseName;
            }
        }

        private void AddNew()
        {
            
            ERPDataSource erpDataSource = new ERPDataSource();
            erpDataSource.Server = "";
            erpDataSource.UserId = "";
            erpDataSource.Password = "";
            erpDataSource.DatabaseName = "";
            erpDataSource.IsWindowsAuthentication = true;
            erpDataSource.IsPrimary = false;
            erpDataSource.ERPCompany = "";

            lstConnections.Add(erpDataSource);
        }

        private void UpdateConnectionList()
        {
            if (currentIndex >= lstConnections.Count)
            {
                return;
            }
            ERPDataSource connectionInfo = lstConnections[currentIndex];

            connectionInfo.Server = txtAlternateServerName.Text;
            connectionInfo.IsWindowsAuthentication = true;
            if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
            {
                connectionInfo.IsWindowsAuthentication = false;
            }
            connectionInfo.UserId = txtAlternateUserName.Text;
            connectionInfo.Password = "enc_" + EncryptionHelper.Encrypt(txtAlternatePassword.Password);
            if (chkPostTransactionScriptDatasource.IsChecked.Value)
            {
                connectionInfo.DataSourceType = (int)ERPDataSourceType.PostTransaction;
            }
            if (rdbtnAlternateFixed.IsChecked.Value)
            {
                connectionInfo.IsFixed = true;
                connectionInfo.DatabaseName = txtAlternateDatabaseName.Text;
            }
            else
            {
                connectionInfo.IsFixed = false;
                connectionInfo.DatabaseName = cmbAlternateDatabaseName.Text;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ConnectionStringControl_MouseDown;
        }

        private void cmbAlternateAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAlternateAuthentication.SelectedValue == null)
            {
                return;
            }

            ComboBoxItem selectedComboBox = cmbAlternateAuthentication.SelectedValue as ComboBoxItem;

            txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = true;
            if (selectedComboBox.Content.ToString() == "Windows Authentication")
            {
                txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = false;
            }
        }

        private void rdbtnAlternateFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null)
            {
                return;
            }
            txtAlternateDatabaseName.Visibility = Visibility.Visible;
            cmbAlternateDatabaseName.Visibility = Visibility.Collapsed;
        }

        private void rdbtnAlternateFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null)
            { 
                return; 
            }
            txtAlternateDatabaseName.Visibility = Visibility.Collapsed;
            cmbAlternateDatabaseName.Visibility = Visibility.Visible;
            
        }

        private void chkIsEndOfDay_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void ChkOther_Checked(object sender, RoutedEventArgs e)
        {
            altSpacer.Visibility = Visibility.Collapsed;
            gridDatabase2.Visibility = gridDatabase1.Visibility = Visibility.Visible;
        }

       
    }
}
