using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Common.Enums;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.Syteline.Library.API.Helpers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.SytelineCloud
{
    /// <summary>
    /// Interaction logic for ConnectionStringControl.xaml
    /// </summary>
    public partial class ConnectionStringControl : UserControl
    {
        private const string cacheKeyName = "EvlaViaEntities";
        List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        private AdornedControl loadingControl = new AdornedControl();	// Controls the Throbber
        private Image img = new Image();
        int currentIndex = 0;
        private string callBy = "";

        public ConnectionStringControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);

            if (window == null)
                return;

            Label lblSubPageTitle = window.FindName("lblPageTitle") as System.Windows.Controls.Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;

            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;

            lblSubPageTitle.Content = "Connections";
            rbtnERPName.Content = EvlaVia.Configuration.Config.License.ERPName.ToString();

            LoadSettings();
            txtApplicationId.Focus();
        }

        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine +
                   "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pwWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!pwWindow.ShowDialog().Value)
                    return;
            }

            SaveSettings();
        }

        #region Loading

        private void LoadSettings()
        {
            this.cmbDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            this.cmbAlternateDatabaseName.DropDownOpened -= ComboBox_DropDownOpened;
            this.cmbDatabaseName.DropDownOpened += ComboBox_DropDownOpened;
            this.cmbAlternateDatabaseName.DropDownOpened += ComboBox_DropDownOpened;

            var repo = new ERPDataSourceRepository();
            lstConnections = repo.GetAllConnections();

            if (lstConnections.Count == 0)
                AddNew();
            else
                LoadConnectionFromList();

            this.AlternativeDatasource.IsEnabled = this.imgAdd.IsEnabled = this.imgDelete.IsEnabled = false;

            if (Config.ERP.Syteline.IsAlternativeDataSource)
                this.chkAlternative.IsChecked = true;

            this.chkAlternative.IsChecked = false;
            this.chkAlternative.IsEnabled = false;

            var ds = repo.GetPrimaryConnection2();
            if (ds == null) return;

            txtApplicationId.Text = ds.ApiHost; //ApplicationId
            txtApplicationId.ToolTip = ds.ApiHost;
            txtClientId.Text = ds.ApiKey; //ClientId
            txtClientId.ToolTip = ds.ApiKey;
            txtUserName.Text = ds.ApiUsername;

            var pw = ds.ApiPassword;
            if (!string.IsNullOrWhiteSpace(pw) && pw.StartsWith("enc_"))
            {
                pw = Common.Helpers.EncryptionHelper.Decrypt(pw.Replace("enc_", ""));
            }
            txtPassword.Password = pw;

            txtEnviroment.Text = ds.ApiPlant;
            txtEnviroment.ToolTip = ds.ApiPlant;

            // Primary
            this.txtServerName.Text = ds.Server;
            if (ds.IsWindowsAuthentication == false)
            {
                ((ComboBoxItem)cmbAuthentication.Items[1]).IsSelected = true;
            }
            else
                ((ComboBoxItem)cmbAuthentication.Items[0]).IsSelected = true;

            this.txtUserName2.Text = ds.UserId;

            string pw2 = ds.Password;
            if (ds.Password.StartsWith("enc_"))
            {
                pw2 = Common.Helpers.EncryptionHelper.Decrypt(ds.Password.Replace("enc_", ""));
            }
            this.txtPassword2.Password = pw2;
            this.cmbDatabaseName.Items.Add(ds.DatabaseName);
            this.cmbDatabaseName.Text = ds.DatabaseName;

            this.txtAlias.Text = ds.Alias;
            if (ds.IsFixed)
            {
                this.rdbtnFixed.IsChecked = true;
                this.txtDatabaseName.Text = ds.DatabaseName;
            }
            else
            {
                this.rdbtnVariable.IsChecked = true;
                this.cmbDatabaseName.Text = ds.DatabaseName;
            }
        }

        #endregion
        #region Savings
        private void SaveSettings()
        {
            BackgroundWorker saveSettings = new BackgroundWorker();
            saveSettings.DoWork += SaveSettings_DoWork;
            saveSettings.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                this.spPrimaryDataSource.IsEnabled = true;
                if (chkAlternative.IsChecked.Value)
                    this.AlternativeDatasource.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            this.spPrimaryDataSource.IsEnabled = this.AlternativeDatasource.IsEnabled = false;
            saveSettings.RunWorkerAsync();
        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var repo = new ERPDataSourceRepository();

                bool isWindowsAuthenticated = true;
                bool isAlternativeDataSource = false;
                bool isFixed = false;

                string applicationId = "";
                string username = "";
                string password = "";
                string clientId = "";
                string environment = "";
                string databaseName = "";
                string server = "";
                string username2 = "";
                string password2 = "";
                string alias = "";
                string erpVersion = "";

                string siteRef = "";

                Dispatcher.Invoke(() =>
                {
                    applicationId = this.txtApplicationId.Text.Trim().TrimEnd('/'); //ApplicationId
                    clientId = this.txtClientId.Text;
                    username = this.txtUserName.Text;
                    password = this.txtPassword.Password;
                    environment = this.txtEnviroment.Text;
                    isAlternativeDataSource = chkAlternative.IsChecked.Value;
                    alias = this.txtAlias.Text;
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
                    username2 = txtUserName2.Text;
                    password2 = txtPassword2.Password;
                });

                // Check sytline version and site ref
                if (erpVersion == SytelineVersions.Eight_Three.ToString())
                {
                    if (!ValidateSytelineSiteRef(server, username2, password2, databaseName, siteRef, isWindowsAuthenticated, false))
                    {
                        return;
                    }
                }

                // Save connection string
                if (!IsConnectionSuccessful(server, username2, password2, databaseName, isWindowsAuthenticated, false))
                    return;

                if (isAlternativeDataSource)
                {
                    Dispatcher.Invoke(() =>
                    {
                        UpdateConnectionList();
                    });
                    repo.UpdateAll(lstConnections);
                }
                Config.ERP.Syteline.IsAlternativeDataSource = isAlternativeDataSource;

                var item = repo.GetPrimaryConnection2();
                bool isNew = false;
                if (item == null)
                {
                    item = new ERPDataSource();
                    isNew = true;
                }
                // SQL Server
                item.Server = server;
                item.IsWindowsAuthentication = isWindowsAuthenticated;
                item.UserId = username2;
                item.Password = "enc_" + Common.Helpers.EncryptionHelper.Encrypt(password2);
                item.IsFixed = isFixed;
                item.DatabaseName = databaseName;
                item.Alias = alias;
                item.IsPrimary = true;
                item.DataSourceType = (int)ERPDataSourceType.ERP;

                item.Version = erpVersion;
                item.ERPCompany = "";
                if (erpVersion == SytelineVersions.Eight_Three.ToString())
                {
                    item.ERPCompany = siteRef;
                }

                SytelineVersions erpVersionSwitch = default(SytelineVersions);
                if (Enum.TryParse<SytelineVersions>(item.Version, out erpVersionSwitch))
                {
                    Config.ERP.Syteline.Version = erpVersionSwitch;
                }

                // API
                item.ApiHost = applicationId;
                item.ApiUsername = username;
                item.ApiPassword = "enc_" + Common.Helpers.EncryptionHelper.Encrypt(password);
                item.ApiKey = clientId;
                item.ApiPlant = environment;

                if (isNew)
                    repo.Insert(item);
                else
                    repo.Update(item);

                new EvlaVia.Library.Objects.ObjectGetter().ClearCache();

                if (!Config.ApplicationInfo.IsFormulasConverted)
                {
                    new EvlaVia.Library.FormulaConversion().Convert();
                    Config.ApplicationInfo.IsFormulasConverted = true;
                }

                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Data Source has saved successfully.");
                });
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString());
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        #endregion
        #region Methods

        private void DataSourceComboBoxOpened_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Thread.Sleep(1000);

                string serverName = "";
                string username = "";
                string password = "";
                bool isWindowsAuthenticated = true;

                Dispatcher.Invoke(() =>
                {
                    if (callBy == "cmbDatabaseName")
                    {
                        if (cmbAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticated = false;
                        }

                        serverName = this.txtServerName.Text;
                        username = this.txtUserName2.Text;
                        password = this.txtPassword2.Password;
                    }
                    else
                    {
                        if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                        {
                            isWindowsAuthenticated = false;
                        }

                        serverName = this.txtAlternateServerName.Text;
                        username = this.txtAlternateUserName.Text;
                        password = this.txtAlternatePassword.Password;
                    }
                });

                DataTable tables = new DataTable("Tables");
                var conString = "";
                if (isWindowsAuthenticated == false)
                {
                    conString = string.Format("Server={0};uid={1};pwd=\"{2}\"",
                                serverName, username, password.Replace("\"", "\"\""));
                }
                else
                {
                    conString = string.Format("Server={0};Integrated Security=true;",
                                serverName);
                }
                using (DbConnection con = new SqlConnection(conString))
                {
                    IDbCommand cmd = con.CreateCommand();

                    cmd.CommandText = "SELECT * FROM sys.Databases";
                    con.Open();
                    tables.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                }

                Dispatcher.Invoke(() =>
                {
                    ComboBox cmbData = this.cmbDatabaseName;
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmbData = this.cmbAlternateDatabaseName;
                    }
                    cmbData.Items.Clear();

                    foreach (DataRow row in tables.Rows)
                    {
                        cmbData.Items.Add(row[0].ToString());
                    }
                });
            }
            catch (SqlException ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString());
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
            catch (Exception ex)
            {
                EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString());
            }
        }

        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            bool isSuccess = true;
            var conString = "";
            if (isWindowsAuthenticated == true)
            {
                conString = $"Server={serverName};Integrated Security=true;Initial Catalog={databaseName}";
            }
            else
            {
                conString = $"Server={serverName};uid={userName};pwd=\"{(password ?? "").Replace("\"", "\"\"")}\";Initial Catalog={databaseName}";
            }
            try
            {
                using (DbConnection con = new SqlConnection(conString))
                {
                    con.Open();
                    con.Close();
                }
            }
            catch (SqlException)
            {
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        isSuccess = true;
                });

            }
            catch (Exception ex)
            {
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                        isSuccess = true;
                });

            }

            return isSuccess;
        }

        private bool ValidateSytelineSiteRef(string serverName, string userName, string password, string databaseName, string siteRef, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            if (IsTestConnection && siteRef == String.Empty)
            {
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Please enter SiteRef", "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
                return false;
            }

            bool isSuccess = true;
            var conString = "";
            if (isWindowsAuthenticated == true)
            {
                conString = $"Server={serverName};Integrated Security=true;Initial Catalog={databaseName}";
            }
            else
            {
                conString = $"Server={serverName};uid={userName};pwd=\"{password.Replace("\"", "\"\"")}\";Initial Catalog={databaseName}";
            }
            try
            {
                using (DbConnection con = new SqlConnection(conString))
                {
                    con.Open();
                    SqlCommand instruction = new SqlCommand("select * from site where site=@siteRef", (SqlConnection)con);
                    instruction.Parameters.AddWithValue("@siteRef", siteRef ?? "");
                    SqlDataReader reader = instruction.ExecuteReader();
                    isSuccess = reader.Read();
                    con.Close();

                    if (!isSuccess)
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
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    {
                        isSuccess = true;
                    }

                });

            }
            catch (Exception ex)
            {
                isSuccess = false;
                Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    {
                        isSuccess = true;
                    }
                });
            }

            return isSuccess;
        }

        private bool IsSysProDatabase(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true)
        {
            bool result = false;
            var tables = "SorMaster,MdnMaster,SorDetail,MdnDetail";

            var conString = "";
            if (isWindowsAuthenticated == true)
            {
                conString = string.Format("Server={0};Integrated Security=true;",
                            serverName);
            }
            else
            {

                conString = $"Server={serverName};uid={userName};pwd=\"{password}\";Initial Catalog={databaseName}";
            }

            List<string> tableList = tables.Split(',').ToList();

            DataTable dbTable = new DataTable("Tables");
            using (DbConnection con = new SqlConnection(conString))
            {
                IDbCommand cmd = con.CreateCommand();

                cmd.CommandText = "SELECT * FROM sysobjects WHERE xtype='U' Order by name";
                con.Open();
                dbTable.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));

                if (dbTable.Rows.Count == 0)
                {
                    result = false;
                    return result;
                }

                foreach (string item in tableList)
                {
                    result = false;
                    foreach (DataRow row in dbTable.Rows)
                    {
                        if (row["Name"].ToString().ToLower() == item.ToLower())
                        {
                            result = true;
                            break;
                        }
                    }

                    if (result == false)
                    {
                        return false;
                    }
                }
            }

            return result;
        }

        #endregion

        #region Events

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker bw = new BackgroundWorker();
            callBy = (sender as Image).Name;
            bw.DoWork += async (o, ea) =>
            {
                try
                {
                    bool isWindowsAuthenticated = true;
                    bool isPostTransactionScript = false;

                    string serverName = "";
                    string username = "";
                    string password = "";
                    string databaseName = "";
                    string clientId = "";
                    string environment = "";

                    Dispatcher.Invoke(() =>
                    {
                        if (callBy == "primaryTestApi")
                        {
                            serverName = this.txtApplicationId.Text;
                            username = this.txtUserName.Text;
                            password = this.txtPassword.Password;
                            environment = this.txtEnviroment.Text;
                            clientId = this.txtClientId.Text;
                        }
                        else if(callBy == "primaryTest")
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

                            serverName = this.txtServerName.Text;
                            username = this.txtUserName2.Text;
                            password = this.txtPassword2.Password;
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

                            serverName = this.txtAlternateServerName.Text;
                            username = this.txtAlternateUserName.Text;
                            password = this.txtAlternatePassword.Password;
                            isPostTransactionScript = chkPostTransactionScriptDatasource.IsChecked.Value;

                        }
                    });


                    if (callBy == "primaryTest" || (callBy == "alternativeTest" && isPostTransactionScript))
                    {
                        if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated, true))
                        {
                            Dispatcher.Invoke(() =>
                            {
                                loadingControl.IsAdornerVisible = false;
                            });
                            return;
                        }
                    }
                    else if (callBy == "primaryTestApi" || (callBy == "alternativeTest" && !isPostTransactionScript))
                    {
                        if (!new SytelineCloudHelper().TestApiCredentials(serverName, clientId, username, password, environment))
                        {
                            Dispatcher.Invoke(() =>
                            {
                                EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                loadingControl.IsAdornerVisible = false;
                            });
                            return;
                        }
                    }

                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Test connection succeeded.");
                        loadingControl.IsAdornerVisible = false;
                    });

                }
                catch (Exception ex)
                {
                    EvlaVia.Helpers.LogHelper.LogMessage(ex.ToString());
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                        loadingControl.IsAdornerVisible = false;
                    });
                }
            };

            bw.RunWorkerCompleted += (o, ea) =>
            {
                this.spPrimaryDataSource.IsEnabled = true;
                if (chkAlternative.IsChecked.Value)
                    this.AlternativeDatasource.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            this.spPrimaryDataSource.IsEnabled = this.AlternativeDatasource.IsEnabled = false;
            bw.RunWorkerAsync();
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
            if (EvlaViaMessageBox.Show("Are you sure you want to delete Alternate Data Source?",
                    "Delete Alternate Data Source", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;

            var repo = new ERPDataSourceRepository();
            repo.Delete(lstConnections[currentIndex].Id);

            lstConnections.RemoveAt(currentIndex);

            if (lstConnections.Count == 0)
                imgAdd_MouseDown(null, null);
            else if (currentIndex == lstConnections.Count)
                currentIndex--;

            LoadConnectionFromList();
        }

        private void imgNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex == (lstConnections.Count - 1))
                return;

            UpdateConnectionList();
            currentIndex++;
            LoadConnectionFromList();
        }

        private void imgPrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (currentIndex <= (0))
                return;

            UpdateConnectionList();
            currentIndex--;
            LoadConnectionFromList();
        }

        private void EnabledDisabledPaging()
        {
            this.imgPrevious.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-disabled.png"));
            this.imgNext.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-disabled.PNG"));

            if (currentIndex > 0)
            {
                this.imgPrevious.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control.png"));
            }

            if (currentIndex < lstConnections.Count - 1)
            {
                this.imgNext.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control.PNG"));
            }
        }

        private void LoadConnectionFromList()
        {
            if (currentIndex >= lstConnections.Count)
                return;

            var item = lstConnections[currentIndex];

            this.lblAlternateDataSource.Content = "ALTERNATE DATA SOURCE " + (currentIndex + 1) + " of " + lstConnections.Count;

            this.txtAlternateServerName.Text = item.Server;
            ((ComboBoxItem)this.cmbAlternateAuthentication.Items[0]).IsSelected = true;

            if (item.IsWindowsAuthentication == false)
                ((ComboBoxItem)this.cmbAlternateAuthentication.Items[1]).IsSelected = true;

            this.txtAlternateUserName.Text = item.UserId;

            string pw = item.Password;
            if(item.Password.StartsWith("enc_"))
            {
                pw = Common.Helpers.EncryptionHelper.Decrypt(item.Password.Replace("enc_", ""));
            }
            this.txtAlternatePassword.Password = pw;

            this.txtAlternateAlias.Text = item.Alias;

            if (item.DataSourceType == (int)ERPDataSourceType.PostTransaction)
            {
                chkPostTransactionScriptDatasource.IsChecked = true;
            }
            else
            {
                chkPostTransactionScriptDatasource.IsChecked = false;

            }

            if (item.DataSourceType == (int)ERPDataSourceType.ERP)
            {
                rbtnERPName.IsChecked = true;
            }
            else
            {
                rbtnERPName.IsChecked = false;
            }

            ChkOther_Checked(null, null);
            if (item.IsFixed)
            {
                this.rdbtnAlternateFixed.IsChecked = true;
                this.txtAlternateDatabaseName.Text = item.DatabaseName;
            }
            else
            {
                this.rdbtnAlternateVariable.IsChecked = true;
                this.cmbAlternateDatabaseName.Items.Clear();
                this.cmbAlternateDatabaseName.Items.Add(item.DatabaseName);
                this.cmbAlternateDatabaseName.Text = item.DatabaseName;
            }

            EnabledDisabledPaging();
        }

        private void AddNew()
        {
            var item = new ERPDataSource();
            item.Server = "";
            item.UserId = "";
            item.Password = "";
            item.DatabaseName = "";
            item.IsWindowsAuthentication = true;
            item.IsPrimary = false;
            item.DataSourceType = (int)ERPDataSourceType.ERP;
            item.ERPCompany = "";
            lstConnections.Add(item);
        }

        private void UpdateConnectionList()
        {
            if (currentIndex >= lstConnections.Count)
                return;

            var item = lstConnections[currentIndex];

            item.Server = txtAlternateServerName.Text;
            item.IsWindowsAuthentication = true;
            if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
            {
                item.IsWindowsAuthentication = false;
            }
            item.UserId = txtAlternateUserName.Text;
            item.Password = "enc_" + Common.Helpers.EncryptionHelper.Encrypt(txtAlternatePassword.Password);
            if (chkPostTransactionScriptDatasource.IsChecked.Value)
            {
                item.DataSourceType = (int)ERPDataSourceType.PostTransaction;
            }
            else if (rbtnERPName.IsChecked.Value)
            {
                item.DataSourceType = (int)ERPDataSourceType.ERP;
            }

            if (rdbtnAlternateFixed.IsChecked.Value)
            {
                item.IsFixed = true;
                item.DatabaseName = txtAlternateDatabaseName.Text;
            }
            else
            {
                item.IsFixed = false;
                item.DatabaseName = cmbAlternateDatabaseName.Text;
            }
            item.Alias = this.txtAlternateAlias.Text;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ConnectionStringControl_MouseDown;
        }

        private void cmbAlternateAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cmbAlternateAuthentication.SelectedValue == null)
                return;

            ComboBoxItem item = (ComboBoxItem)this.cmbAlternateAuthentication.SelectedValue;
            this.txtAlternateUserName.IsEnabled = this.txtAlternatePassword.IsEnabled = true;

            if (item.Content.ToString() == "Windows Authentication")
                this.txtAlternateUserName.IsEnabled = this.txtAlternatePassword.IsEnabled = false;
        }
        private void chkIsEndOfDay_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void ChkOther_Checked(object sender, RoutedEventArgs e)
        {
            this.cmbAlternateAuthentication.Visibility = lblBearerToken.Visibility = Visibility.Collapsed;
            this.gridDatabase1.IsEnabled = this.gridDatabase2.IsEnabled = false;

            if (rbtnERPName.IsChecked.Value)
            {
                this.lblBearerToken.Visibility = this.altSpacer.Visibility = Visibility.Visible;
                this.txtAlternateUserName.IsEnabled = this.txtAlternatePassword.IsEnabled = true;
                this.lblAlternateServerName.Content = "Application Id:";

            }
            else
            {
                this.cmbAlternateAuthentication.Visibility = Visibility.Visible;
                this.gridDatabase1.IsEnabled = this.gridDatabase2.IsEnabled = true;
                cmbAlternateAuthentication_SelectionChanged(null, null);
                this.lblAlternateServerName.Content = "Server:";
            }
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

        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            var cmbSender = (ComboBox)sender;
            callBy = cmbSender.Name;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += DataSourceComboBoxOpened_DoWork;

            bw.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                cmbSender.IsEnabled = true;
                if (cmbSender.Items.Count > 0)
                {
                    if (!cmbSender.IsDropDownOpen)
                    {
                        cmbSender.DropDownOpened -= ComboBox_DropDownOpened;
                        cmbSender.IsDropDownOpen = true;
                        cmbSender.DropDownOpened += ComboBox_DropDownOpened;
                    }
                }
            };

            loadingControl.IsAdornerVisible = true;
            cmbSender.IsEnabled = false;

            cmbSender.Items.Clear();
            cmbSender.Items.Add("(Loading database names...)");
            cmbSender.SelectedIndex = 0;
            bw.RunWorkerAsync();
        }

        private void ImgCopyDateSource_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var repo = new ERPDataSourceRepository();

            var item = repo.GetPrimaryConnection2();
            if (item == null)
                return;
            item.IsPrimary = false;
            item.DataSourceType = (int)ERPDataSourceType.ERP;
            repo.Insert(item);

            LoadSettings();
            this.chkAlternative_Click(null, null);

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

            ComboBoxItem item = (ComboBoxItem)this.cmbAuthentication.SelectedValue;
            this.txtUserName2.IsEnabled = this.txtPassword2.IsEnabled = true;

            if (item.Content.ToString() == "Windows Authentication")
                this.txtUserName2.IsEnabled = this.txtPassword2.IsEnabled = false;
        }

        private void chkAlternative_Click(object sender, RoutedEventArgs e)
        {
            AlternativeDatasource.IsEnabled = chkAlternative.IsChecked.Value;
        }

        private void chkAPI_Checked(object sender, RoutedEventArgs e)
        {

        }
        #endregion

    }
}
