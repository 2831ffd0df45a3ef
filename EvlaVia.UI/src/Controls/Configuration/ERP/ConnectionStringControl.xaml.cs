using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Common.Helpers;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using EvlaVia.Configuration;
using EvlaVia.Library.Objects;
using EvlaVia.Library;
using EvlaVia.Common.Enums;
using EvlaVia.UI.Windows;
using System.Linq;
using EvlaVia.Helpers;
using System.Windows.Media.Imaging;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for ConnectionStringControl.xaml
    /// </summary>
    public partial class ConnectionStringControl : UserControl
    {
        List<ERPDataSource> lstConnections = new List<ERPDataSource>();
        private int currentIndex;

        AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();

        const string cacheKeyName = "EvlaViaEntities";
        string callBy = "";

        #region "Constructors"
        public ConnectionStringControl()
        {
            InitializeComponent();
        }
        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window == null)
                return;

            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;

            img.Visibility = Visibility.Visible;
            img.MouseDown += ConnectionStringControl_MouseDown;

            lblPageTitle.Content = "Connections";

            if (Config.License.ERPName == ERPName.SYSPRO.ToString() || Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == ERPName.Syteline.GetEnumDescription())
            {
                version.Visibility = Visibility.Visible;
                spacer.Visibility = Visibility.Hidden;
            }

            rbtnERPName.Content = Config.License.ERPName.ToString();

            LoadSettings();

            txtServerName.Focus();
        }

        private void ConnectionStringControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!(bool)passwordWindow.ShowDialog())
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

            ERPDataSourceRepository dataSourceRepo = new ERPDataSourceRepository();
            lstConnections = dataSourceRepo.GetAllConnections();

            if (lstConnections.Count == 0)
                AddNew();
            else
                LoadConnectionFromList();

            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                cmbVersion.ItemsSource = Enum.GetValues(typeof(SysproVersions));
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString()  || Config.License.ERPName ==  ERPName.Syteline.GetEnumDescription() )
            {
                cmbVersion.ItemsSource = Enum.GetValues(typeof(SytelineVersions));
            }

            AlternativeDatasource.IsEnabled = false;
            if (Config.ERP.IsAlternativeDataSource)
                chkAlternative.IsChecked = true;

            (cmbAuthentication.Items[0] as ComboBoxItem).IsSelected = true;

            ERPDataSource primaryDataSource = dataSourceRepo.GetPrimaryConnection();
            if (primaryDataSource == null)
                return;

            txtServerName.Text = primaryDataSource.Server;
            if (!primaryDataSource.IsWindowsAuthentication)
                (cmbAuthentication.Items[1] as ComboBoxItem).IsSelected = true;

            txtUserName.Text = primaryDataSource.UserId;
            string pwd = primaryDataSource.Password;
            if (primaryDataSource.Password.StartsWith("enc_"))
            {

                pwd = EvlaVia.Common.Helpers.EncryptionHelper.Decrypt(primaryDataSource.Password.Replace("enc_", ""));
            }
            txtPassword.Password = pwd;
            txtAlias.Text = primaryDataSource.Alias;
            cmbDatabaseName.Items.Add(primaryDataSource.DatabaseName);
            cmbDatabaseName.Text = primaryDataSource.DatabaseName;

            cmbVersion.Text = primaryDataSource.Version;
            if (primaryDataSource.IsFixed)
            {
                rdbtnFixed.IsChecked = true;
                txtDatabaseName.Text = primaryDataSource.DatabaseName;
            }
            else
            {
                rdbtnVariable.IsChecked = true;
                cmbDatabaseName.Text = primaryDataSource.DatabaseName;
            }

            if (primaryDataSource.Version == SytelineVersions.Nine.ToString())
            {
                txtSiteRef.Text = primaryDataSource.ERPCompany;
            }
        }

        private void SaveSettings()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += SaveSettings_DoWork;
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;

                if ((bool)chkAlternative.IsChecked)
                    AlternativeDatasource.IsEnabled = true;
            };
            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false; ;
            worker.RunWorkerAsync();
        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ERPDataSourceRepository dataSourceRepo = new ERPDataSourceRepository();
                bool isWindowsAuthenticated = true;
                bool isAlternativeDataSource = false;
                bool isFixed = false;
                string databaseName = "";
                string serverName = "", username = "", password = "", sVersion = "", siteRef = "", alias = "";

                this.Dispatcher.Invoke(() =>
                {
                    //Authenication
                    if (cmbAuthentication.Text == "SQL Server Authentication")
                        isWindowsAuthenticated = false;

                    //Database
                    databaseName = cmbDatabaseName.Text;
                    if (rdbtnFixed.IsChecked.Value)
                    {
                        isFixed = true;
                        databaseName = txtDatabaseName.Text;
                    }

                    serverName = txtServerName.Text;
                    username = txtUserName.Text;
                    password = txtPassword.Password;
                    sVersion = cmbVersion.Text;
                    isAlternativeDataSource = (bool)chkAlternative.IsChecked;
                    siteRef = txtSiteRef.Text;
                    alias = txtAlias.Text;
                });

                if (Config.License.ERPName == ERPName.SYSPRO.ToString())
                {
                    //Not required to test connection in syspro, as db name choice available inright drop down 
                }
                else if (Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == ERPName.Syteline.GetEnumDescription())
                {
                    if (sVersion == SytelineVersions.Nine.ToString())
                    {
                        if (!ValidateSytelineSiteRef(serverName, username, password, databaseName, siteRef, isWindowsAuthenticated, false))
                            return;
                    }
                }

                if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated, false))
                    return;

                if (isAlternativeDataSource)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UpdateConnectionList();
                    });
                    dataSourceRepo.UpdateAll(lstConnections);
                }

                Config.ERP.IsAlternativeDataSource = isAlternativeDataSource;

                ERPDataSource primaryDataSource = dataSourceRepo.GetPrimaryConnection();
                bool isNewConnection = false;

                if (primaryDataSource == null)
                {
                    primaryDataSource = new ERPDataSource();
                    isNewConnection = true;
                }

                primaryDataSource.Server = serverName;
                primaryDataSource.IsWindowsAuthentication = isWindowsAuthenticated;
                primaryDataSource.UserId = username;
                primaryDataSource.Password = "enc_" + EvlaVia.Common.Helpers.EncryptionHelper.Encrypt(password);
                primaryDataSource.IsFixed = isFixed;
                primaryDataSource.DatabaseName = databaseName;
                primaryDataSource.Alias = alias;
                primaryDataSource.Version = sVersion;
                primaryDataSource.IsPrimary = true;
                primaryDataSource.DataSourceType = (int)ERPDataSourceType.ERP;
                if (Config.License.ERPName == ERPName.SYSPRO.ToString())
                {
                    SysproVersions versionOfSyspro;
                    if (Enum.TryParse(primaryDataSource.Version, out versionOfSyspro))
                    {
                        Config.ERP.Syspro.Version = versionOfSyspro;
                    }
                }
                else if (Config.License.ERPName == ERPName.Syteline.ToString() || Config.License.ERPName == ERPName.Syteline.GetEnumDescription())
                {
                    primaryDataSource.ERPCompany = "";
                    if (sVersion == SytelineVersions.Nine.ToString())
                    {
                        primaryDataSource.ERPCompany = siteRef;
                    }

                    SytelineVersions versionOfSyteline;
                    if (Enum.TryParse(primaryDataSource.Version, out versionOfSyteline))
                    {
                        Config.ERP.Syteline.Version = versionOfSyteline;
                    }
                }

                if (isNewConnection)
                    dataSourceRepo.Insert(primaryDataSource);
                else
                    dataSourceRepo.Update(primaryDataSource);

                //Clear Coache after save
                new ObjectGetter().ClearCache();

                //Convert Formulas
                if (!Config.ApplicationInfo.IsFormulasConverted)
                {
                    (new FormulaConversion()).Convert();
                    Config.ApplicationInfo.IsFormulasConverted = true;
                }

                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Data Source has saved successfully.");
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");

                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private void cmbVersion_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // To handle site ref for syteline
            if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                if (cmbVersion.SelectedValue.ToString() == SytelineVersions.Nine.ToString())
                {
                    gridSiteRef.Visibility = Visibility.Visible;
                }
                else
                {
                    gridSiteRef.Visibility = Visibility.Hidden;
                }
            }
        }

        private void ComboBox_DropDownOpened(object sender, EventArgs e)
        {
            ComboBox cmbSender = sender as ComboBox;
            callBy = cmbSender.Name;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += DataSourceComboBoxOpened_DoWork;
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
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
            worker.RunWorkerAsync();
        }

        private void DataSourceComboBoxOpened_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //to show loading view
                Thread.Sleep(1000);

                string serverName = "", username = "", password = "";
                bool isWindowsAuthenticated = true;

                //Database
                this.Dispatcher.Invoke(() =>
                {
                    if (callBy == "cmbDatabaseName")
                    {
                        //Authenication
                        if (cmbAuthentication.Text == "SQL Server Authentication")
                            isWindowsAuthenticated = false;

                        serverName = txtServerName.Text;
                        username = txtUserName.Text;
                        password = txtPassword.Password;
                    }
                    else
                    {
                        //Authenication
                        if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                            isWindowsAuthenticated = false;

                        //Alternate
                        serverName = txtAlternateServerName.Text;
                        username = txtAlternateUserName.Text;
                        password = txtAlternatePassword.Password;
                    }
                });

                DataTable dt = new DataTable("Tables");

                string connectionString = "";
                if (!isWindowsAuthenticated)
                    connectionString = string.Format(@"Server={0};uid={1};pwd=""{2}""", serverName, username, password.Replace("\"", "\"\""));
                else
                    connectionString = string.Format(@"Server={0};Integrated Security=true;", serverName);

                using (var conn = new SqlConnection(connectionString))
                {
                    IDbCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT * FROM sys.Databases";
                    conn.Open();
                    dt.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));
                }

                this.Dispatcher.Invoke(() =>
                {
                    //Database
                    ComboBox cmb = cmbDatabaseName;
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmb = cmbAlternateDatabaseName;
                    }
                    cmb.Items.Clear();
                    foreach (DataRow row in dt.Rows)
                    {
                        cmb.Items.Add(row[0].ToString());
                    }
                });
            }
            catch (SqlException sqlEx)
            {
                this.Dispatcher.Invoke(() =>
                {
                    //Database
                    ComboBox cmb = cmbDatabaseName;
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmb = cmbAlternateDatabaseName;
                    }
                    cmb.Items.Clear();
                    EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "DataSourceComboBoxOpened_DoWork");

                this.Dispatcher.Invoke(() =>
                {
                    //Database
                    ComboBox cmb = cmbDatabaseName;
                    if (callBy == "cmbAlternateDatabaseName")
                    {
                        cmb = cmbAlternateDatabaseName;
                    }
                    cmb.Items.Clear();
                    EvlaViaMessageBox.Show("Error while loading available databases: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private bool IsConnectionSuccessful(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            var isSuccess = true;

            string connectionString = "";
            if (isWindowsAuthenticated)
                connectionString = string.Format(@"Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            else
                connectionString = string.Format(@"Server={0};uid={1};pwd=""{2}"";Initial Catalog={3}", serverName, userName, password.Replace("\"", "\"\""), databaseName);

            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();
                    conn.Close();
                }
            }
            catch (SqlException sqlEx)
            {
                isSuccess = false;
                this.Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    {
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                            isSuccess = true;
                    }
                });
            }
            catch (Exception ex)
            {
                isSuccess = false;
                this.Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    {
                        if (EvlaViaMessageBox.Show("Your data source is not valid. Do you still want to save it?", "", MessageBoxButton.YesNo, MessageBoxImage.Error) == MessageBoxResult.Yes)
                            isSuccess = true;
                    }
                });
            }

            return isSuccess;
        }

        private bool ValidateSytelineSiteRef(string serverName, string userName, string password, string databaseName, string siteRef, bool isWindowsAuthenticated = true, bool IsTestConnection = true)
        {
            if (IsTestConnection && siteRef == string.Empty)
            {
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Please enter SiteRef", "", MessageBoxButton.OK, MessageBoxImage.Error);
                });

                return false;
            }

            var isSuccess = true;

            string connectionString = "";
            if (isWindowsAuthenticated)
                connectionString = string.Format(@"Server={0};Integrated Security=true;Initial Catalog={1}", serverName, databaseName);
            else
                connectionString = string.Format(@"Server={0};uid={1};pwd=""{2}"";Initial Catalog={3}", serverName, userName, password.Replace("\"", "\"\""), databaseName);

            try
            {
                using (var conn = new SqlConnection(connectionString))
                {
                    conn.Open();

                    SqlCommand command = new SqlCommand("select * from site where site=@site", conn);
                    command.Parameters.AddWithValue("@site", (object)siteRef ?? DBNull.Value);
                    SqlDataReader reader = command.ExecuteReader();

                    isSuccess = reader.Read();

                    conn.Close();

                    if (!isSuccess)
                    {
                        this.Dispatcher.Invoke(() =>
                        {
                            EvlaViaMessageBox.Show("SiteRef is not found", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        });
                    }
                }
            }
            catch (SqlException sqlEx)
            {
                isSuccess = false;
                this.Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Connection error. Check server & credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    {
                        isSuccess = true;//Bypass for save method
                    }
                });
            }
            catch (Exception ex)
            {
                isSuccess = false;
                this.Dispatcher.Invoke(() =>
                {
                    if (IsTestConnection)
                        EvlaViaMessageBox.Show("Error: " + ex.ToString(), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    else
                    {
                        isSuccess = true;//Bypass for save method
                    }
                });
            }

            return isSuccess;
        }

        private bool IsSysProDatabase(string serverName, string userName, string password, string databaseName, bool isWindowsAuthenticated = true)
        {
            var isSysproDB = false;

            List<string> lstTablesWeLookFor = ("SorMaster,MdnMaster,SorDetail,MdnDetail").Split(',').ToList();

            string connectionString = "";
            if (isWindowsAuthenticated)
                connectionString = string.Format(@"Server={0};Integrated Security=true;", serverName);
            else
                connectionString = string.Format(@"Server={0};uid={1};pwd=""{2}"";Initial Catalog={3}", serverName, userName, password, databaseName);

            DataTable dt = new DataTable("Tables");
            using (var con = new SqlConnection(connectionString))
            {
                IDbCommand cmd = con.CreateCommand();
                cmd.CommandText = "SELECT * FROM sysobjects WHERE xtype='U' Order by name";
                con.Open();
                dt.Load(cmd.ExecuteReader(CommandBehavior.CloseConnection));

                if (dt.Rows.Count == 0)
                {
                    isSysproDB = false;
                    return isSysproDB;
                }

                foreach (string tblName in lstTablesWeLookFor)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["Name"].ToString().ToLower() == tblName.ToLower())
                        {
                            isSysproDB = true;
                            break;
                        }
                    }

                    if (!isSysproDB)
                        return false;
                }
            }

            return isSysproDB;
        }

        #region "Event Handlers"
        private void chkAlternative_Click(object sender, RoutedEventArgs e)
        {
            AlternativeDatasource.IsEnabled = imgAdd.IsEnabled = imgDelete.IsEnabled = (bool)chkAlternative.IsChecked;
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            callBy = (sender as Image).Name;
            worker.DoWork += (object o, DoWorkEventArgs ea) =>
            {
                try
                {
                    bool isWindowsAuthenticated = true;
                    string databaseName = "";
                    string serverName = "", username = "", password = "", siteRef = "", sVersion = "";

                    this.Dispatcher.Invoke(() =>
                    {
                        if (callBy == "primaryTest")
                        {
                            //Authenication
                            if (cmbAuthentication.Text == "SQL Server Authentication")
                                isWindowsAuthenticated = false;

                            //Database
                            databaseName = cmbDatabaseName.Text;
                            if (rdbtnFixed.IsChecked == true)
                            {
                                databaseName = txtDatabaseName.Text;
                            }

                            //Connections
                            serverName = txtServerName.Text;
                            username = txtUserName.Text;
                            password = txtPassword.Password;
                            siteRef = txtSiteRef.Text;
                            sVersion = cmbVersion.Text;
                        }
                        else
                        {
                            //Authenication
                            if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                                isWindowsAuthenticated = false;

                            //Database
                            databaseName = cmbAlternateDatabaseName.Text;
                            if (rdbtnAlternateFixed.IsChecked == true)
                            {
                                databaseName = txtAlternateDatabaseName.Text;
                            }

                            //Connections
                            serverName = txtAlternateServerName.Text;
                            username = txtAlternateUserName.Text;
                            password = txtAlternatePassword.Password;
                        }
                    });

                    if (Config.License.ERPName == ERPName.SYSPRO.ToString())
                    {
                        //Not required to test connection in syspro, as db name choice available inright drop down                     
                    }
                    else if (Config.License.ERPName == ERPName.Syteline.ToString())
                    {
                        if (sVersion == SytelineVersions.Nine.ToString())
                        {
                            if (!ValidateSytelineSiteRef(serverName, username, password, databaseName, siteRef, isWindowsAuthenticated))
                                return;
                        }
                    }

                    if (!IsConnectionSuccessful(serverName, username, password, databaseName, isWindowsAuthenticated))
                        return;

                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Test connection succeeded.");
                    });
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", "Test_MouseDown");

                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spPrimaryDataSource.IsEnabled = true;
                if ((bool)chkAlternative.IsChecked)
                    AlternativeDatasource.IsEnabled = true;
            };
            loadingControl.IsAdornerVisible = true;
            spPrimaryDataSource.IsEnabled = AlternativeDatasource.IsEnabled = false; ;
            worker.RunWorkerAsync();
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
            MessageBoxResult result = EvlaViaMessageBox.Show("Are you sure you want to delete Additional Data Source?", "Delete Additional Data Source", MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.Yes)
            {
                ERPDataSourceRepository dataSourceRepo = new ERPDataSourceRepository();
                dataSourceRepo.Delete(lstConnections[currentIndex].Id);
                lstConnections.RemoveAt(currentIndex);

                if (lstConnections.Count == 0)
                    imgAdd_MouseDown(null, null);
                else if (currentIndex == lstConnections.Count)
                    currentIndex--;

                LoadConnectionFromList();
            }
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
        #endregion

        #region "Private Methods"
        private void EnabledDisabledPaging()
        {
            imgPrevious.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control-disabled.png", UriKind.RelativeOrAbsolute));
            imgNext.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control-disabled.PNG", UriKind.RelativeOrAbsolute));

            if (currentIndex > 0)
                imgPrevious.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-left-control.png", UriKind.RelativeOrAbsolute));

            if (currentIndex < lstConnections.Count - 1)
                imgNext.Source = new BitmapImage(new Uri(@"pack://application:,,,/EvlaVia.UI;component/Images/sl-scroll-item-right-control.PNG", UriKind.RelativeOrAbsolute));
        }

        private void LoadConnectionFromList()
        {
            if (currentIndex >= lstConnections.Count)
                return;

            var connection = lstConnections[currentIndex];

            // Connections/servername
            lblAlternateDataSource.Content = "ADDITIONAL DATA SOURCE " + (currentIndex + 1) + " of " + lstConnections.Count;
            txtAlternateServerName.Text = connection.Server;
            (cmbAlternateAuthentication.Items[0] as ComboBoxItem).IsSelected = true;
            if (!connection.IsWindowsAuthentication)
                (cmbAlternateAuthentication.Items[1] as ComboBoxItem).IsSelected = true;

            txtAlternateUserName.Text = connection.UserId;
            string pwd = connection.Password;
            if (connection.Password.StartsWith("enc_"))
            {
                pwd = EvlaVia.Common.Helpers.EncryptionHelper.Decrypt(connection.Password.Replace("enc_", ""));
            }
            txtAlternatePassword.Password = pwd;
            txtAlternateAlias.Text = connection.Alias;

            if (connection.DataSourceType == (int)ERPDataSourceType.PostTransaction)
            {
                chkPostTransactionScriptDatasource.IsChecked = true;
            }
            else
            {
                chkPostTransactionScriptDatasource.IsChecked = false;
            }


            if (connection.DataSourceType == (int)ERPDataSourceType.ERP)
            {
                rbtnERPName.IsChecked = true;
            }
            else
            {
                rbtnERPName.IsChecked = false;
            }

            ChkOther_Checked(null, null);

            if (connection.IsFixed)
            {
                rdbtnAlternateFixed.IsChecked = true;
                txtAlternateDatabaseName.Text = connection.DatabaseName;
            }
            else
            {
                rdbtnAlternateVariable.IsChecked = true;
                cmbAlternateDatabaseName.Items.Clear();
                cmbAlternateDatabaseName.Items.Add(connection.DatabaseName);
                cmbAlternateDatabaseName.Text = connection.DatabaseName;
            }

            //Setting the paging
            EnabledDisabledPaging();
        }

        private void AddNew()
        {
            //Create new connection string
            ERPDataSource connection = new ERPDataSource();
            connection.Server = "";
            connection.UserId = "";
            connection.Password = "";
            connection.DatabaseName = "";
            connection.IsWindowsAuthentication = true;
            connection.IsPrimary = false;
            connection.DataSourceType = (int)ERPDataSourceType.ERP;
            connection.ERPCompany = "";
            connection.Alias = "";

            lstConnections.Add(connection);
        }

        private void UpdateConnectionList()
        {
            if (currentIndex >= lstConnections.Count)
                return;

            var connection = lstConnections[currentIndex];

            connection.Server = txtAlternateServerName.Text;

            connection.IsWindowsAuthentication = true;
            if (cmbAlternateAuthentication.Text == "SQL Server Authentication")
                connection.IsWindowsAuthentication = false;

            connection.UserId = txtAlternateUserName.Text;
            connection.Password = "enc_" + EvlaVia.Common.Helpers.EncryptionHelper.Encrypt(txtAlternatePassword.Password);



            if ((bool)chkPostTransactionScriptDatasource.IsChecked)
            {
                connection.DataSourceType = (int)ERPDataSourceType.PostTransaction;
            }
            else if ((bool)rbtnERPName.IsChecked)
            {
                connection.DataSourceType = (int)ERPDataSourceType.ERP;
            }


            if ((bool)rdbtnAlternateFixed.IsChecked)
            {
                connection.IsFixed = true;
                connection.DatabaseName = txtAlternateDatabaseName.Text;
            }
            else
            {
                connection.IsFixed = false;
                connection.DatabaseName = cmbAlternateDatabaseName.Text;
            }

            connection.Alias = txtAlternateAlias.Text;
        }
        #endregion

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= ConnectionStringControl_MouseDown;
        }

        private void cmbAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAuthentication.SelectedValue == null)
                return;

            var selectedItem = cmbAuthentication.SelectedValue as ComboBoxItem;

            txtUserName.IsEnabled = txtPassword.IsEnabled = true;

            if (selectedItem.Content.ToString() == "Windows Authentication")
            {
                txtUserName.IsEnabled = txtPassword.IsEnabled = false;
            }
        }
        private void cmbAlternateAuthentication_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbAlternateAuthentication.SelectedValue == null)
                return;

            var selectedItem = cmbAlternateAuthentication.SelectedValue as ComboBoxItem;

            txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = true;

            if (selectedItem.Content.ToString() == "Windows Authentication")
            {
                txtAlternateUserName.IsEnabled = txtAlternatePassword.IsEnabled = false;
            }
        }
        private void rdbtnFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (txtDatabaseName == null)
                return;
            txtDatabaseName.Visibility = Visibility.Visible;
            cmbDatabaseName.Visibility = Visibility.Hidden;
        }
        private void rdbtnFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (txtDatabaseName == null)
                return;
            txtDatabaseName.Visibility = Visibility.Hidden;
            cmbDatabaseName.Visibility = Visibility.Visible;
        }
        private void rdbtnAlternateFixed_Checked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null)
                return;
            txtAlternateDatabaseName.Visibility = Visibility.Visible;
            cmbAlternateDatabaseName.Visibility = Visibility.Hidden;
        }
        private void rdbtnAlternateFixed_Unchecked(object sender, RoutedEventArgs e)
        {
            if (txtAlternateDatabaseName == null)
                return;
            txtAlternateDatabaseName.Visibility = Visibility.Hidden;
            cmbAlternateDatabaseName.Visibility = Visibility.Visible;
        }

        private void chkIsEndOfDay_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void ImgCopyDateSource_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ERPDataSourceRepository dataSourceRepo = new ERPDataSourceRepository();
            ERPDataSource primaryDataSource = dataSourceRepo.GetPrimaryConnection();
            if (primaryDataSource == null) return;

            primaryDataSource.IsPrimary = false;
            primaryDataSource.DataSourceType = (int)ERPDataSourceType.ERP;
            dataSourceRepo.Insert(primaryDataSource);

            LoadSettings();
            chkAlternative_Click(null, null);
            EvlaViaMessageBox.Show("Data Source has been successfully copied.");


        }

        private void ChkOther_Checked(object sender, RoutedEventArgs e)
        {
            imgMakePrimary.Visibility = Visibility.Hidden;

            if ((bool)chkPostTransactionScriptDatasource.IsChecked)
            {
                imgMakePrimary.Visibility = Visibility.Visible;
            }

            gridDatabase1.Visibility = gridDatabase2.Visibility = Visibility.Visible;
        }

        private void imgMakePrimary_MouseDown(object sender, MouseButtonEventArgs e)
        {
            ERPDataSourceRepository dataSourceRepo = new ERPDataSourceRepository();

            var connectionPrimary = dataSourceRepo.GetPrimaryConnection();
            var connectionCurrent = lstConnections[currentIndex];

            connectionPrimary.IsPrimary = false;
            connectionPrimary.DataSourceType = (int)ERPDataSourceType.PostTransaction;
            dataSourceRepo.Update(connectionPrimary);

            connectionCurrent.IsPrimary = true;
            connectionCurrent.DataSourceType = (int)ERPDataSourceType.ERP;
            dataSourceRepo.Update(connectionCurrent);

            LoadSettings();
            chkAlternative_Click(null, null);
            EvlaViaMessageBox.Show("Data Source has been successfully marked primary .");

        }
    }
}
