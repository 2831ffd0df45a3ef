/*
 * Edits the primary ERP data source for the generic integration in a WPF user control. On load it
 * attaches to the host window's save image and title label, fills the two enum combo boxes and
 * selects the values from Config, copies the primary connection's fields into the form, then shows
 * the panel for the selected kind. Saving passes a confirmation step and an optional password
 * check, writes kind and provider back to Config, and inserts or updates a single primary record
 * whose fields depend on the kind. Test builds a provider-specific connection string from the
 * unsaved form and asks a helper from AdoDotNetHelperFactory to validate it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Generic
{
    /// <summary>
    /// Interaction logic for DataSourceControl.xaml
    /// </summary>
    public partial class DataSourceControl : UserControl
    {
        /// <summary>
        /// Holds the host window's save image found in Loaded so Unloaded can detach the same
        /// handler; each load replaces it, possibly with null if the window has no such Image.
        /// </summary>
        private Image img = new Image();

        public DataSourceControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            // Outside a window nothing is wired and no settings are loaded.
            if (window == null)
            {
                return;
            }

            var lblPageTitle = window.FindName("lblPageTitle") as System.Windows.Controls.Label;
            this.img = window.FindName("btnSave") as System.Windows.Controls.Image;
            if (this.img != null)
            {
                this.img.Visibility = Visibility.Visible;
                // Unloaded removes this subscription, so a later Loaded re-adds it and the handler
                // stays attached once.
                this.img.MouseDown += Save_MouseDown;
            }
            if (lblPageTitle != null)
            {
                lblPageTitle.Content = "Generic Data Source";
            }

            // Runs after the save image is wired, so a failure inside LoadSettings still leaves
            // the button visible.
            LoadSettings();
        }

        private void LoadSettings()
        {
            // Items are set before SelectedItem so the selected enum values below match existing
            // items.
            cmbDataSourceType.ItemsSource = Enum.GetValues(typeof(ERPDataSourceKind));
            cmbDbProvider.ItemsSource = Enum.GetValues(typeof(ERPDataSourceProvider));

            ERPDataSourceKind dataSourceKind = Config.ERP.Generic.DataSourceKind;
            var dbProvider = Config.ERP.Generic.DbProvider;

            cmbDataSourceType.SelectedItem = dataSourceKind;
            cmbDbProvider.SelectedItem = dbProvider;

            var repository = new ERPDataSourceRepository();
            ERPDataSource dataSource = repository.GetPrimaryConnection();

            // With no primary record the text fields keep their XAML defaults while the combo
            // boxes still reflect Config.
            if (dataSource != null)
            {
                txtServer.Text = dataSource.Server;
                txtPort.Text = dataSource.Port?.ToString() ?? string.Empty;
                txtDatabase.Text = dataSource.DatabaseName;
                txtUserName.Text = dataSource.UserId;
                chkIntegratedSecurity.IsChecked = dataSource.IsWindowsAuthentication;
                txtPassword.Password = DecryptIfNeeded(dataSource.Password);

                txtApiHost.Text = dataSource.ApiHost;
                txtApiCompany.Text = dataSource.ApiCompany;
                txtApiUserName.Text = dataSource.ApiUsername;
                txtApiPassword.Text = DecryptIfNeeded(dataSource.ApiPassword);
                txtApiKey.Text = dataSource.ApiKey;

                // The File kind reuses the Server column for the directory and DatabaseName for
                // the file mask, so the same two stored values fill both the database and file
                // panels.
                txtFileDirectory.Text = dataSource.Server;
                txtFileMask.Text = dataSource.DatabaseName;
            }

            // Panels and credential fields are refreshed explicitly because setting the values
            // above may not raise the handlers that would do it.
            UpdatePanels();
            UpdateCredentialState();
        }

        private void SaveSettings()
        {
            try
            {
                // An empty selection is saved as Database, the same default UpdatePanels shows.
                var kind = cmbDataSourceType.SelectedItem is ERPDataSourceKind selectedKind
                    ? selectedKind
                    : ERPDataSourceKind.Database;

                Config.ERP.Generic.DataSourceKind = kind;

                // The provider in Config is left unchanged when nothing is selected.
                if (cmbDbProvider.SelectedItem is ERPDataSourceProvider selectedProvider)
                {
                    Config.ERP.Generic.DbProvider = selectedProvider;
                }

                var repository = new ERPDataSourceRepository();
                var dataSource = repository.GetPrimaryConnection();
                // Captured before the null record is replaced, so it decides between Insert and
                // Update below.
                bool isNew = dataSource == null;

                if (dataSource == null)
                {
                    dataSource = new ERPDataSource();
                }

                dataSource.IsPrimary = true;
                // These assignments run for every kind; the File case below overwrites Server and
                // DatabaseName with the directory and mask.
                dataSource.DataSourceType = (int)ERPDataSourceKind.Database;
                dataSource.Server = txtServer.Text.Trim();
                dataSource.DatabaseName = txtDatabase.Text.Trim();
                // New records start with Windows authentication; only the Database case replaces
                // it with the checkbox value.
                if (isNew) dataSource.IsWindowsAuthentication = true;

                // Only the fields of the selected kind are written, so values stored for the other
                // kinds stay in the record unchanged.
                switch (kind)
                {
                    case ERPDataSourceKind.Database:
                        dataSource.UserId = txtUserName.Text.Trim();
                        dataSource.IsWindowsAuthentication = chkIntegratedSecurity.IsChecked == true;
                        // The enc_ prefix is added to every saved value, including an empty
                        // password, and is what DecryptIfNeeded looks for when loading.
                        dataSource.Password = "enc_" + EncryptionHelper.Encrypt(txtPassword.Password);
                        dataSource.Port = ParseNullableInt(txtPort.Text);
                        break;

                    case ERPDataSourceKind.Api:
                        dataSource.ApiHost = txtApiHost.Text.Trim();
                        dataSource.ApiCompany = txtApiCompany.Text.Trim();
                        dataSource.ApiUsername = txtApiUserName.Text.Trim();
                        dataSource.ApiPassword = "enc_" + EncryptionHelper.Encrypt(txtApiPassword.Text);
                        dataSource.ApiKey = txtApiKey.Text.Trim();
                        break;

                    case ERPDataSourceKind.File:
                        dataSource.Server = txtFileDirectory.Text.Trim();
                        dataSource.DatabaseName = txtFileMask.Text.Trim();
                        break;
                }

                // The success message is shown only after Insert or Update returns without
                // throwing.
                if (isNew)
                {
                    repository.Insert(dataSource);
                }
                else
                {
                    repository.Update(dataSource);
                }

                EvlaViaMessageBox.Show("Generic data source saved successfully.");
            }
            catch (Exception ex)
            {
                // The full exception goes to the log while the user sees only its message under
                // the TitleText resource caption.
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show(ex.Message, System.Windows.Application.Current.FindResource("TitleText").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Save_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Confirmation is asked only when the config mode is not PC; answering anything but
            // Yes cancels the save.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() &&
                EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information)
                != MessageBoxResult.Yes)
            {
                return;
            }

            // Without configuration access the password window must return true before saving.
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (passwordWindow.ShowDialog() != true)
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void Test_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A null selection is not an ERPDataSourceKind, so it falls through and is tested as a
            // database.
            if (cmbDataSourceType.SelectedItem is ERPDataSourceKind kind && kind != ERPDataSourceKind.Database)
            {
                EvlaViaMessageBox.Show("Test Connection currently applies to Database data sources only.");
                return;
            }

            try
            {
                ERPDataSourceProvider provider = cmbDbProvider.SelectedItem is ERPDataSourceProvider selectedProvider
                    ? selectedProvider
                    : ERPDataSourceProvider.SqlServer;

                // Uses the current form values, so a connection can be tested before it is saved.
                string connectionString = BuildDatabaseConnectionStringFromForm(provider);
                var helper = AdoDotNetHelperFactory.Create(provider, connectionString);
                bool success = helper.IsValidConnection();

                if (success)
                {
                    EvlaViaMessageBox.Show("Test connection succeeded.");
                }
                else
                {
                    EvlaViaMessageBox.Show("Connection failed. Check provider, server and credentials.", Application.Current.FindResource("TitleText").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                EvlaViaMessageBox.Show(ex.Message, Application.Current.FindResource("TitleText").ToString(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Assembles a connection string for the chosen provider from the database panel's fields
        /// without reading the stored record.
        /// </summary>
        private string BuildDatabaseConnectionStringFromForm(ERPDataSourceProvider provider)
        {
            string server = txtServer.Text.Trim();
            string database = txtDatabase.Text.Trim();
            string userId = txtUserName.Text.Trim();
            string password = txtPassword.Password;
            string port = txtPort.Text.Trim();
            bool useIntegratedSecurity = chkIntegratedSecurity.IsChecked == true;

            switch (provider)
            {
                case ERPDataSourceProvider.SqlServer:
                    // With integrated security the user and password boxes are ignored.
                    return useIntegratedSecurity
                        ? $"Server={server};Integrated Security=true;Database={database};TrustServerCertificate=True;"
                        : $"Server={server};User Id={userId};Password=\"{password}\";Database={database};TrustServerCertificate=True;";

                case ERPDataSourceProvider.Oracle:
                    // Without a port the server text is used as the data source on its own; server
                    // "db1", port "1521", database "ORCL" gives "Data Source=db1:1521/ORCL;".
                    string tnsName = string.IsNullOrWhiteSpace(port) ? server : $"{server}:{port}/{database}";
                    return $"Data Source={tnsName};User Id={userId};Password={password};";

                case ERPDataSourceProvider.MySql:
                    // The Port segment is omitted when the port box is blank, e.g.
                    // "Server=db1;Database=erp;Uid=u;Pwd=p;".
                    return $"Server={server};{(string.IsNullOrWhiteSpace(port) ? string.Empty : "Port=" + port + ";")}Database={database};Uid={userId};Pwd={password};";

                case ERPDataSourceProvider.PostgreSql:
                    return $"Host={server};{(string.IsNullOrWhiteSpace(port) ? string.Empty : "Port=" + port + ";")}Database={database};Username={userId};Password={password};";

                case ERPDataSourceProvider.Odbc:
                    // The server box holds the DSN name here; database and port are not used.
                    return useIntegratedSecurity
                        ? $"dsn={server};"
                        : $"dsn={server};UID={userId};PWD=\"{password}\";";

                case ERPDataSourceProvider.OleDb:
                    // The server box is taken as the complete connection string.
                    return server;

                case ERPDataSourceProvider.Sqlite:
                    // Only the database box is used, as the SQLite data source.
                    return $"Data Source={database};";

                default:
                    // Unlisted providers yield an empty string, which is still passed to the
                    // factory.
                    return string.Empty;
            }
        }

        private void cmbDataSourceType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdatePanels();
        }

        private void chkIntegratedSecurity_Changed(object sender, RoutedEventArgs e)
        {
            UpdateCredentialState();
        }

        private void UpdatePanels()
        {
            // Skips the update when the panels are not yet assigned, such as a selection event
            // raised while InitializeComponent is still building the control.
            if (panelDatabase == null)
            {
                return;
            }

            ERPDataSourceKind kind = cmbDataSourceType.SelectedItem is ERPDataSourceKind selectedKind
                ? selectedKind
                : ERPDataSourceKind.Database;

            panelDatabase.Visibility = kind == ERPDataSourceKind.Database ? Visibility.Visible : Visibility.Collapsed;
            panelApi.Visibility = kind == ERPDataSourceKind.Api ? Visibility.Visible : Visibility.Collapsed;
            panelFile.Visibility = kind == ERPDataSourceKind.File ? Visibility.Visible : Visibility.Collapsed;
        }

        private void UpdateCredentialState()
        {
            // Same guard as UpdatePanels, for a checkbox event raised before the text fields
            // exist.
            if (txtUserName == null)
            {
                return;
            }

            bool integratedSecurity = chkIntegratedSecurity.IsChecked == true;
            // Both the user name and password boxes are disabled together whenever integrated
            // security is checked.
            txtUserName.IsEnabled = txtPassword.IsEnabled = !integratedSecurity;
        }

        private static string DecryptIfNeeded(string password)
        {
            // Null and empty both load as an empty password.
            if (string.IsNullOrEmpty(password))
            {
                return string.Empty;
            }

            // Values saved by SaveSettings carry the enc_ prefix; values without it are returned
            // as plain text unchanged.
            if (password.StartsWith("enc_"))
            {
                return EncryptionHelper.Decrypt(password.Replace("enc_", ""));
            }

            return password;
        }

        private static int? ParseNullableInt(string value)
        {
            // Surrounding spaces are trimmed, so " 1433 " gives 1433; blank, non-numeric or
            // out-of-range text such as "99999999999" gives null.
            if (int.TryParse((value ?? string.Empty).Trim(), out int parsed))
            {
                return parsed;
            }

            return null;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches the handler added in Loaded so the host window's image does not keep
            // calling this control after it leaves the tree.
            if (this.img != null)
            {
                this.img.MouseDown -= Save_MouseDown;
            }
        }
    }
}
