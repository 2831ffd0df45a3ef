using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Library.Objects;
using EvlaVia.Prinetra.Library.API.Models;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace EvlaVia.UI.Controls.Configuration.ERP.P21Cloud 
{
    /// <summary>
    /// Interaction logic for ConnectionStringControl.xaml
    /// </summary>
    public partial class ConnectionStringControl : UserControl
    {
        private int currentIndex;
        private List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        private const string cacheKeyName = "EvlaViaEntities";
        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();
        private string callBy = "";

        public ConnectionStringControl()
        {
            InitializeComponent();
        }

        #region DataSource Setting

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            if (window == null)
            {
                return;
            }

            var label = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;

            label.Content = "Connections";

            LoadSettings();
            this.txtEndPoint.Focus();
        }


        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() && EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
            {
                return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow objWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!objWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void LoadSettings()
        {
            cmbDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            cmbAlternateDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            cmbDatabaseName.DropDownOpened += ComboBox_DropDownOpened;
            cmbAlternateDatabaseName.DropDownOpened += ComboBox_DropDownOpened;

            var repo = new ERPDataSourceRepository();
            lstConnections = repo.GetAllConnections();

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
                this.chkAlternative.IsChecked = true;
            }

            this.chkAlternative.IsChecked = false;
            this.chkAlternative.IsEnabled = false;

            // API Only
            this.chkAPI.IsChecked = Config.ERP.P21Cloud.IsAPIsOnly;

            this.chkInterativeAPI.IsChecked = Config.ERP.P21Cloud.IsInteractiveAPI;
            this.txtP21URL.Text = Config.ERP.P21Cloud.P21URL;
            this.txtInterativeUserName.Text = Config.ERP.P21Cloud.InteractiveAPIUsername;
            string decryptedPassword = Config.ERP.P21Cloud.InteractiveAPIPassword;
            if (!string.IsNullOrWhiteSpace(decryptedPassword) && decryptedPassword.StartsWith("enc_")) 
                decryptedPassword = EncryptionHelper.Decrypt(decryptedPassword.Replace("enc_", ""));

            this.txtInterativePassword.Password = decryptedPassword;
            this.chkCreateInvoice.IsChecked = Config.ERP.P21Cloud.IsCreateInvoice;
            this.chkUseInteractiveAPIExculsively.IsChecked = Config.ERP.P21Cloud.IsUseInteractiveAPIExclusively;

            if (Config.ERP.P21Cloud.ApiAuthMode == P21ApiAuthMode.ConsumerKey)
            {
                this.rdbtnConsumerKey.IsChecked = true;
            }
            else
            {
                this.rdbtnApiUserLogin.IsChecked = true;
            }

            var obj = repo.GetPrimaryConnection2();
            if (obj != null)
            {
                // API Endpoint
                this.txtEndPoint.Text = obj.ApiHost;
                this.txtEndPoint.ToolTip = obj.ApiHost;
                this.txtUserName.Text = obj.ApiUsername;
                this.txtPassword.Password = EncryptionHelper.DecryptSetting(obj.ApiPassword);
                this.txtConsumerKey.Password = EncryptionHelper.DecryptSetting(obj.ApiKey);

                this.txtServerName.Text = obj.Server;
                this.txtAlias.Text = obj.Alias;//ADD ALIAS

                if (!obj.IsWindowsAuthentication)
                {
                    (this.cmbAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
                }
                else
                {
                    (this.cmbAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
                }

                this.txtUserName2.Text = obj.UserId;
                this.txtPassword2.Password = EncryptionHelper.DecryptSetting(obj.Password);

                this.cmbDatabaseName.Items.Add(obj.DatabaseName);
                this.cmbDatabaseName.Text = obj.DatabaseName;

                if (obj.IsFixed)
                {
                    this.rdbtnFixed.IsChecked = true;
                    this.txtDatabaseName.Text = obj.DatabaseName;
                }
                else
                {
                    this.rdbtnVariable.IsChecked = true;
                    this.cmbDatabaseName.Text = obj.DatabaseName;
                }
            }
        }

        private void SaveSettings()
        {
            var bkgroundThread = new BackgroundWorker();
            bkgroundThread.DoWork += SaveSettings_DoWork;
            bkgroundThread.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
            {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;
                if ((bool)chkAlternative.IsChecked)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            };

            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;
            bkgroundThread.RunWorkerAsync();
        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var repo = new ERPDataSourceRepository();
                bool isWindowsAuthenticated = true;
                bool isAlternativeDataSource = false, isFixed = false;
                bool isAPIOnly = false;
                string endPoint = "", username = "", password = "", consumerKey = "";
                P21ApiAuthMode apiAuthMode = P21ApiAuthMode.ApiUserLogin;
                string databaseName = "", server = "", username2 = "", password2 = "", alias = "";  // ADD ALIAS
                bool isInterativeAPI = false;
                string interactiveAPI_P21URL = "", interactiveAPI_Username = "", interactiveAPI_Password = "";
                bool isCreateInvoice = false, isInteractiveAPIExclusively = false;

                this.Dispatcher.Invoke(new Action(() =>
                {
                    endPoint = this.txtEndPoint.Text.Trim().TrimEnd('/');
                    username = this.txtUserName.Text;
                    password = this.txtPassword.Password;
                    consumerKey = this.txtConsumerKey.Password;
                    apiAuthMode = this.rdbtnConsumerKey.IsChecked.GetValueOrDefault() ? P21ApiAuthMode.ConsumerKey : P21ApiAuthMode.ApiUserLogin;
                    isAlternativeDataSource = (bool)this.chkAlternative.IsChecked;
                    isAPIOnly = this.chkAPI.IsChecked.Value;
                    alias = this.txtAlias.Text; // ADD Alias
                    if (this.cmbAuthentication.Text == "SQL Server Authentication")
                    {
                        isWindowsAuthenticated = false;
                    }
                    databaseName = this.cmbDatabaseName.Text;

                    if ((bool)this.rdbtnFixed.IsChecked)
                    {
                        isFixed = true;
                        databaseName = this.txtDatabaseName.Text;
                    }
                    server = txtServerName.Text;
                    username2 = txtUserName2.Text;
                    password2 = txtPassword2.Password;
                    isInterativeAPI = chkInterativeAPI.IsChecked.Value;
                    interactiveAPI_P21URL = txtP21URL.Text;
                    interactiveAPI_Username = txtInterativeUserName.Text;
                    interactiveAPI_Password = txtInterativePassword.Password;
                    isCreateInvoice = chkCreateInvoice.IsChecked.Value;
                    isInteractiveAPIExclusively = chkUseInteractiveAPIExculsively.IsChecked.Value;
                }));

                // Connection
                if (isAlternativeDataSource)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        UpdateConnectionList();
                    }));
                    repo.UpdateAll(lstConnections);
                }

                Config.ERP.P21Cloud.IsAlternativeDataSource = isAlternativeDataSource;
                Config.ERP.P21Cloud.IsAPIsOnly = isAPIOnly;
                Config.ERP.P21Cloud.ApiAuthMode = apiAuthMode;

                Config.ERP.P21Cloud.IsInteractiveAPI = isInterativeAPI;
                Config.ERP.P21Cloud.P21URL = interactiveAPI_P21URL;
                Config.ERP.P21Cloud.InteractiveAPIUsername = interactiveAPI_Username;
                Config.ERP.P21Cloud.InteractiveAPIPassword = "enc_" + EncryptionHelper.Encrypt(interactiveAPI_Password);
                Config.ERP.P21Cloud.IsCreateInvoice = isCreateInvoice;
                Config.ERP.P21Cloud.IsUseInteractiveAPIExclusively = isInteractiveAPIExclusively;

                // Primary Data Source
                var obj = repo.GetPrimaryConnection2();
                bool isNew = false;

                if (obj == null)
                {
                    obj = new ERPDataSource();
                    isNew = true;
                }

                obj.Server = server;
                obj.IsWindowsAuthentication = isWindowsAuthenticated;
                obj.UserId = username2;
                obj.Password = EncryptionHelper.EncryptSetting(password2);
                obj.IsFixed = isFixed;
                obj.DatabaseName = databaseName;
                obj.Alias = alias; //ADD ALIAS
                obj.IsPrimary = true;
                obj.DataSourceType = (int)ERPDataSourceType.ERP;

                // API Endpoint
                obj.ApiHost = endPoint;
                obj.ApiUsername = username;
                obj.ApiPassword = EncryptionHelper.EncryptSetting(password);
                obj.ApiKey = EncryptionHelper.EncryptSetting(consumerKey);

                if (isNew)
                {
                    repo.Insert(obj);
                }
                else
                {
                    repo.Update(obj);
                }

                new ObjectGetter().ClearCache();
                P21CloudToken.ClearAccessToken();

                if (!Config.ApplicationInfo.IsFormulasConverted)
                {
                    var fc = new FormulaConversion();
                    fc.Convert();
                    Config.ApplicationInfo.IsFormulasConverted = true;
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Data Source has saved successfully.");
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            var cmbSender = sender as ComboBox;
            this.callBy = cmbSender.Name;

            var bkgroundThread = new BackgroundWorker();
            bkgroundThread.DoWork += DataSourceComboBoxOpened_DoWork;
            bkgroundThread.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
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
            bkgroundThread.RunWorkerAsync();
        }

        private void DataSourceComboBoxOpened_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.Sleep(1000);
                string serverName = "", username = "", password = "";
                bool isWindowsAuthenticated = true;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (callBy == "cmbDatabaseName")
                    {
                        if (this.cmbAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticated = false;
                        }
                        serverName = this.txtServerName.Text;
                        username = this.txtUserName2.Text;
                        password = this.txtPassword2.Password;
                    }
                    else
                    {
                        if (this.cmbAlternateAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticated = false;
                        }
                        serverName = this.txtAlternateServerName.Text;
                        username = this.txtAlternateUserName.Text;
                        password = this.txtAlternatePassword.Password;
                    }

                }));

                var resultTable = new DataTable("Tables");
                string connectionString = "";
                if (!isWindowsAuthenticated)
                {
                    connectionString = string.Format("Server={0};uid={1};pwd=\"{2}\"", serverName, username, password.Replace("\"", "\"\""));
                }
                else
                {
                    connectionString = string.Format("Server={0};Integrated Security=true;", serverName);
                }

                using (var conn = new SqlConnection(connectionString))
                {
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM sys.Databases";
                    conn.Open();
                    resultTable.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    ComboBox cmb = this.cmbDatabaseName;
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmb = this.cmbAlternateDatabaseName;
                    }

                    cmb.Items.Clear();
                    foreach (DataRow dr in resultTable.Rows)
                    {
                        cmb.Items.Add(dr[0].ToString());
                    }
                }));
            }
            catch (SqlException ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");
            }
        }

        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            var isSuccess = true;
            string constring = "";
            if (isWindowsAuthenticated)
            {
                constring = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                constring = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password.Replace("\"", "\"\""), databaseName);
            }

            try
            {
                using (SqlConnection sqlConn = new SqlConnection(constring))
                {
                    sqlConn.Open();
                    sqlConn.Close();
                }

            }
            catch (SqlException)
            {
                isSuccess = false;
                this.Dispatcher.Invoke(new Action(() =>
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
                this.Dispatcher.Invoke(new Action(() =>
                {
                    if (IsTestConnection)
                    {
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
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

        private bool ValidateSytelineSiteRef(string serverName, string userName, string password, string databaseName, string siteRef, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            if (IsTestConnection && (siteRef == string.Empty))
            {
                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Please enter SiteRef", "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
                return false;
            }

            var isSuccess = true;
            string constring = "";
            if (isWindowsAuthenticated)
            {
                constring = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                constring = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password, databaseName);
            }

            try
            {
                using (SqlConnection sqlConn = new SqlConnection(constring))
                {
                    sqlConn.Open();
                    SqlCommand sqlcmd = new SqlCommand("select * from site where site=@siteRef", sqlConn);
                    sqlcmd.Parameters.AddWithValue("@siteRef", siteRef ?? string.Empty);
                    SqlDataReader dr = sqlcmd.ExecuteReader();
                    isSuccess = dr.Read();
                    sqlConn.Close();

                    if (!isSuccess)
                    {
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show("SiteRef is not found", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        }));
                    }
                }

            }
            catch (SqlException)
            {
                isSuccess = false;
                this.Dispatcher.Invoke(new Action(() =>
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
                this.Dispatcher.Invoke(new Action(() =>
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
            var returnValue = false;
            var lst = "SorMaster,MdnMaster,SorDetail,MdnDetail".Split(',').ToList<string>();
            string constring = "";
            if (isWindowsAuthenticated)
            {
                constring = string.Format("Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            }
            else
            {
                constring = string.Format("Server={0};uid={1};pwd=\"{2}\";Initial Catalog={3}", serverName, userName, password, databaseName);
            }
            var resultTable = new DataTable("Tables");
            using (var conn = new SqlConnection(constring))
            {
                var cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT * FROM sysobjects WHERE xtype='U' Order by name";
                conn.Open();
                resultTable.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                if (resultTable.Rows.Count == 0)
                {
                    returnValue = false;
                    return returnValue;
                }

                foreach (var item in lst)
                {
                    returnValue = false;
                    foreach (DataRow dr in resultTable.Rows)
                    {
                        if (dr["Name"].ToString().ToLower() == item.ToLower())
                        {
                            returnValue = true;
                            break;
                        }
                    }
                    if (!returnValue)
                    {
                        return false;
                    }
                }

            }

            return returnValue;
        }

        private void chkAlternative_Click(object sender, RoutedEventArgs e)
        {
            AlternativeDatasource.IsEnabled = (bool)this.chkAlternative.IsChecked;
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var bkgroundThread = new BackgroundWorker();
            this.callBy = (sender as Image).Name;

            bkgroundThread.DoWork += delegate (object o, DoWorkEventArgs ea)
                                     {
                                         try
                                         {
                                             bool isWindowsAuthenticated = true, isAlternativeDataSource = false;
                                             string serverName = "", username = "", password = "", databaseName = "", consumerKey = "";
                                             P21ApiAuthMode apiAuthMode = P21ApiAuthMode.ApiUserLogin;
                                             this.Dispatcher.Invoke(new Action(() =>
                                             {
                                                 if (callBy == "primaryTestApi")
                                                 {
                                                     serverName = txtEndPoint.Text;
                                                     username = txtUserName.Text;
                                                     password = txtPassword.Password;
                                                     consumerKey = txtConsumerKey.Password;
                                                     apiAuthMode = this.rdbtnConsumerKey.IsChecked.GetValueOrDefault() ? P21ApiAuthMode.ConsumerKey : P21ApiAuthMode.ApiUserLogin;
                                                 }
                                                 else if (callBy == "primaryTest")
                                                 {
                                                     if (this.cmbAuthentication.Text == "SQL Server Authentication")
                                                     {
                                                         isWindowsAuthenticated = false;
                                                     }

                                                     databaseName = this.cmbDatabaseName.Text;
                                                     if ((bool)this.rdbtnFixed.IsChecked)
                                                     {
                                                         databaseName = this.txtDatabaseName.Text;
                                                     }

                                                     serverName = txtServerName.Text;
                                                     username = txtUserName2.Text;
                                                     password = txtPassword2.Password;
                                                 }
                                                 else
                                                 {
                                                     isAlternativeDataSource = true;
                                                     if (this.cmbAlternateAuthentication.Text == "SQL Server Authentication")
                                                     {
                                                         isWindowsAuthenticated = false;
                                                     }

                                                     databaseName = this.cmbAlternateDatabaseName.Text;
                                                     if ((bool)this.rdbtnAlternateFixed.IsChecked)
                                                     {
                                                         databaseName = this.txtAlternateDatabaseName.Text;
                                                     }

                                                     serverName = this.txtAlternateServerName.Text;
                                                     username = this.txtAlternateUserName.Text;
                                                     password = this.txtAlternatePassword.Password;
                                                 }

                                             }));

                                             if (callBy == "primaryTest" || callBy == "alternativeTest" & isAlternativeDataSource)
                                             {
                                                 if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated))
                                                 {
                                                     this.Dispatcher.Invoke(new Action(() =>
                                                     {
                                                         loadingControl.IsAdornerVisible = false;
                                                     }));

                                                     return;
                                                 }
                                             }
                                             else if (callBy == "primaryTestApi" || callBy == "alternativeTest" && !isAlternativeDataSource)
                                             {
                                                 if (apiAuthMode == P21ApiAuthMode.ConsumerKey && string.IsNullOrWhiteSpace(consumerKey))
                                                 {
                                                     this.Dispatcher.Invoke(new Action(() =>
                                                     {
                                                         EvlaViaMessageBox.Show("Please enter a Consumer Key.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                                         loadingControl.IsAdornerVisible = false;
                                                     }));

                                                     return;
                                                 }

                                                 HttpResponseMessage response = P21CloudToken.TokenCallAsync(serverName, username, password, consumerKey, apiAuthMode).GetAwaiter().GetResult();
                                                 if (!response.IsSuccessStatusCode)
                                                 {
                                                     string json = response.Content.ReadAsStringAsync().Result;
                                                     this.Dispatcher.Invoke(new Action(() =>
                                                     {
                                                         EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                                         loadingControl.IsAdornerVisible = false;
                                                     }));

                                                     return;
                                                 }
                                             }

                                             this.Dispatcher.Invoke(new Action(() =>
                                             {
                                                 EvlaViaMessageBox.Show("Test connection succeeded.");
                                                 loadingControl.IsAdornerVisible = false;
                                             }));
                                         }
                                         catch (Exception ex)
                                         {
                                             LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");
                                             this.Dispatcher.Invoke(new Action(() =>
                                             {
                                                 EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                                                 loadingControl.IsAdornerVisible = false;
                                             }));
                                         }
                                     };

            bkgroundThread.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
            {
                spPrimaryDataSource.IsEnabled = true;
                if ((bool)chkAlternative.IsChecked)
                {
                    AlternativeDatasource.IsEnabled = true;
                }
            };

            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false;
            bkgroundThread.RunWorkerAsync();

        }

        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            UpdateConnectionList();
            AddNew();
            currentIndex = lstConnections.Count - 1;
            LoadConnectionFromList();
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var result = EvlaViaMessageBox.Show("Are you sure you want to delete Alternate Data Source?", "Delete Alternate Data Source", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                new ERPDataSourceRepository().Delete((long)lstConnections[currentIndex].Id);

                lstConnections.RemoveAt(currentIndex);

                if (lstConnections.Count == 0)
                {
                    imgAdd_MouseDown(null, null);
                }
                else
                {
                    if (currentIndex == lstConnections.Count)
                    {
                        currentIndex--;
                    }
                }

                LoadConnectionFromList();
            }
        }

        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex == lstConnections.Count - 1)
            {
                return;
            }

            UpdateConnectionList();
            currentIndex++;
            LoadConnectionFromList();
        }

        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex <= 0)
            {
                return;
            }

            UpdateConnectionList();
            currentIndex--;
            LoadConnectionFromList();
        }

        private void EnabledDisabledPaging()
        {
            imgPrevious.Source = new BitmapImage(new System.Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-disabled.png"));
            imgNext.Source = new BitmapImage(new System.Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-disabled.PNG"));

            if (currentIndex > 0)
            {
                imgPrevious.Source = new BitmapImage(new System.Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control.png"));
            }

            if (currentIndex < lstConnections.Count - 1)
            {
                imgNext.Source = new BitmapImage(new System.Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control.PNG"));
            }
        }

        private void LoadConnectionFromList()
        {
            if (currentIndex >= lstConnections.Count)
            {
                return;
            }

            var obj = lstConnections[currentIndex];
            lblAlternateDataSource.Content = "ALTERNATE DATA SOURCE " + (currentIndex + 1).ToString() + " of " + lstConnections.Count.ToString();
            this.txtAlternateServerName.Text = obj.Server;
            (this.cmbAlternateAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
            if (!obj.IsWindowsAuthentication)
            {
                (this.cmbAlternateAuthentication.Items[1] as ComboBoxItem).IsSelected = true;
            }

            this.txtAlternateUserName.Text = obj.UserId;
            var pwd = obj.Password;
            if (obj.Password.StartsWith("enc_"))
            {
                pwd = EncryptionHelper.Decrypt(obj.Password.Replace("enc_", ""));
            }
            this.txtAlternatePassword.Password = pwd;

            ChkOther_Checked(null, null);

            if (obj.IsFixed)
            {
                this.rdbtnAlternateFixed.IsChecked = true;
                this.txtAlternateDatabaseName.Text = obj.DatabaseName;
            }
            else
            {
                this.rdbtnAlternateVariable.IsChecked = true;
                this.cmbAlternateDatabaseName.Items.Clear();
                this.cmbAlternateDatabaseName.Items.Add(obj.DatabaseName);
                this.cmbAlternateDatabaseName.Text = obj.DatabaseName;
            }

            EnabledDisabledPaging();
        }

        private void AddNew()
        {
            var obj = new ERPDataSource();

            obj.Server = "";
            obj.UserId = "";
            obj.Password = "";
            obj.DatabaseName = "";
            obj.IsWindowsAuthentication = true;
            obj.IsPrimary = false;
            obj.DataSourceType = (int)ERPDataSourceType.ERP;
            obj.ERPCompany = "";

            lstConnections.Add(obj);
        }

        private void UpdateConnectionList()
        {
            if (currentIndex >= lstConnections.Count)
            {
                return;
            }

            var obj = lstConnections[currentIndex];
            obj.Server = this.txtAlternateServerName.Text;
            obj.IsWindowsAuthentication = true;
            if (this.cmbAlternateAuthentication.Text == "SQL Server Authentication")
            {
                obj.IsWindowsAuthentication = false;
            }
            obj.UserId = this.txtAlternateUserName.Text;
            obj.Password = "enc_" + EncryptionHelper.Encrypt(this.txtAlternatePassword.Password);

            if ((bool)this.rdbtnAlternateFixed.IsChecked)
            {
                obj.IsFixed = true;
                obj.DatabaseName = this.txtAlternateDatabaseName.Text;
            }
            else
            {
                obj.IsFixed = false;
                obj.DatabaseName = this.cmbAlternateDatabaseName.Text;
            }
        }

        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ConnectionStringControl_MouseDown;
        }

        private void cmbAlternateAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cmbAlternateAuthentication.SelectedValue == null)
                return;

            var obj = this.cmbAlternateAuthentication.SelectedValue as ComboBoxItem;
            this.txtAlternateUserName.IsEnabled = this.txtAlternatePassword.IsEnabled = true;
            if (obj.Content.ToString() == "Windows Authentication")
            {
                this.txtAlternateUserName.IsEnabled = this.txtAlternatePassword.IsEnabled = false;
            }
        }

        private void chkIsEndOfDay_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void ChkOther_Checked(object sender, RoutedEventArgs e)
        {
            this.cmbAlternateAuthentication.Visibility = this.lblBearerToken.Visibility = Visibility.Collapsed;
            this.gridDatabase1.IsEnabled = this.gridDatabase2.IsEnabled = false;
        }

        private void rdbtnAlternateFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (this.txtAlternateDatabaseName == null)
                return;

            this.txtAlternateDatabaseName.Visibility = Visibility.Visible;
            this.cmbAlternateDatabaseName.Visibility = Visibility.Collapsed;
        }

        private void rdbtnAlternateFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.txtAlternateDatabaseName == null)
                return;

            this.txtAlternateDatabaseName.Visibility = Visibility.Collapsed;
            this.cmbAlternateDatabaseName.Visibility = Visibility.Visible;
        }

        private void ImgCopyDateSource_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var repo = new ERPDataSourceRepository();
            var obj = repo.GetPrimaryConnection2();
            if (obj == null)
            {
                return;
            }
            obj.IsPrimary = false;
            obj.DataSourceType = (int)ERPDataSourceType.ERP;
            repo.Insert(obj);

            LoadSettings();
            chkAlternative_Click(null, null);

            EvlaViaMessageBox.Show("Data Source has been successfully copied.");
        }

        private void rdbtnFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (this.txtDatabaseName == null)
                return;

            this.txtDatabaseName.Visibility = Visibility.Visible;
            this.cmbDatabaseName.Visibility = Visibility.Collapsed;
        }

        private void rdbtnFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (this.txtDatabaseName == null)
                return;

            this.txtDatabaseName.Visibility = Visibility.Collapsed;
            this.cmbDatabaseName.Visibility = Visibility.Visible;
        }

        private void cmbAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cmbAuthentication.SelectedValue == null)
                return;

            var obj = this.cmbAuthentication.SelectedValue as ComboBoxItem;
            this.txtUserName2.IsEnabled = this.txtPassword2.IsEnabled = true;
            if (obj.Content.ToString() == "Windows Authentication")
            {
                this.txtUserName2.IsEnabled = this.txtPassword2.IsEnabled = false;
            }
        }

        private void rdbtnApiAuthentication_Checked(object sender, RoutedEventArgs e)
        {
            if (this.grdApiUserName == null || this.grdApiPassword == null || this.grdConsumerKey == null)
                return;

            var rdbtnConsumerKeyValue = this.rdbtnConsumerKey.IsChecked.GetValueOrDefault();
            this.grdApiUserName.Visibility = rdbtnConsumerKeyValue ? Visibility.Collapsed : Visibility.Visible;
            this.grdApiPassword.Visibility = rdbtnConsumerKeyValue ? Visibility.Collapsed : Visibility.Visible;
            this.grdConsumerKey.Visibility = rdbtnConsumerKeyValue ? Visibility.Visible : Visibility.Collapsed;
        }

        private void chkAPI_Checked(object sender, RoutedEventArgs e)
        {
            this.spOther.IsEnabled = !this.chkAPI.IsChecked.Value;
        }

        private void chkUserInterativeAPI_Checked(object sender, RoutedEventArgs e)
        {
            this.spInterativeAPI.IsEnabled = this.chkInterativeAPI.IsChecked.Value;
        }
    }
}
