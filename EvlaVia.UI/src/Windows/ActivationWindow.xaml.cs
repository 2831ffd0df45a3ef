/*
 * Lets the user enter a serial key, activates it on a background worker, then runs follow-up setup
 * dialogs before closing with a DialogResult of true. The click handler reads and checks the key
 * on the UI thread, disables the inputs and shows the loading adorner; the worker's completion
 * handler restores them. Activate_DoWork stores the returned license in Config.License and may
 * then prompt for the data source, site registration and configuration mode, in that order,
 * through the Dispatcher. If any of these dialogs is answered false, the window closes without
 * success.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using EvlaVia.Helpers.Licensing;
using LicenseManager = EvlaVia.Helpers.Licensing.LicenseManager;
using EvlaVia.Common.Models.Licensing;
using Newtonsoft.Json;
using EvlaVia.Helpers;
using EvlaVia.Configuration;
using EvlaVia.Common.Models;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.WPF.UserControls.Prompts;
using System.Data.Entity.Validation;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for ActivationWindow.xaml
    /// </summary>
    public partial class ActivationWindow : Window
    {
        /// <summary>
        /// Copied from the text box on the UI thread in ActivateSerialKey so the background worker
        /// can read it without touching the control.
        /// </summary>
        string serialKey = string.Empty;
        LicenseManager licenseManager = new LicenseManager();

        /// <summary>
        /// The follow-up dialogs are created once with this window and shown modally from
        /// Activate_DoWork only when their step is needed.
        /// </summary>
        RegisterSiteWindow registerSiteWindow = new RegisterSiteWindow();
        EvlaViaDataSourceWindow evlaViaDataSourceWindow = new EvlaViaDataSourceWindow();
        ConfigModeWindow configModeWindow = new ConfigModeWindow(false);
        public ActivationWindow()
        {
            InitializeComponent();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            ActivateSerialKey();
        }
        private void ActivateSerialKey()
        {
            // Surrounding whitespace is trimmed, so a key made only of spaces counts as empty and
            // stops here before any worker starts.
            serialKey = txtSerialKey.Text.Trim();

            if (serialKey == string.Empty)
            {
                EvlaViaMessageBox.Show("Please enter Serial key", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Activate_DoWork;
            // Runs after every outcome of Activate_DoWork, including an error message or an
            // exception, so a failed attempt leaves the inputs usable for another try.
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                EnabledDisabledControls(true);
            };

            loadingControl.IsAdornerVisible = true;
            EnabledDisabledControls(false);
            worker.RunWorkerAsync();
        }

        private void Activate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This runs on the worker thread, so every UI action below goes through the
                // Dispatcher. On success the response message holds the license as JSON.
                ServiceResponse result = licenseManager.ActivateLicense(serialKey);

                if (!result.IsSucceeded)
                {
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(result.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                    return;
                }

                LicenseConfig licenseConfigInfo = JsonConvert.DeserializeObject<LicenseConfig>(result.Message.ToString());
                Config.License = licenseConfigInfo;

                if (!string.IsNullOrWhiteSpace(Config.License.SubDomain))
                {
                    Config.License.EvlaViaCentralEndpoint = Utils.GetEvlaViaCentralEndpoint(Config.License.SubDomain);
                }

                // Shared by the steps below: it stays true when a step is skipped, and a dialog
                // answered false sets it false and ends the flow without success.
                bool res = true;

                // Get EvlaViaDB Datasource
                SqlClientHelper sqlHelper = new SqlClientHelper(ConnectionString.EvlaViaDB);
                EvlaViaDataSource primaryDS = Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary);
                // The data source dialog is shown when the license lists no primary data source,
                // or when one is listed but the EvlaViaDB connection string does not give a valid
                // connection.
                if ((primaryDS == null) || ((primaryDS != null) && !sqlHelper.IsValidConnection()))
                {
                    App.splashScreen.AddMessage("Getting EvlaVia DataSource");
                    this.Dispatcher.Invoke(() =>
                    {
                        if (!(bool)evlaViaDataSourceWindow.ShowDialog())
                        {
                            res = false;
                            this.Close();
                        }
                    });

                    if (!res)
                    {
                        return;
                    }
                }

                // Site registration is asked for only when the license carries no customer site
                // id.
                if (!licenseConfigInfo.CustomerSiteId.HasValue)
                {
                    this.Dispatcher.Invoke(() => res = (bool)registerSiteWindow.ShowDialog());
                }

                if (!res)
                {
                    this.Dispatcher.Invoke(() => this.Close());
                    return;
                }

                // Select Config Mode
                if (string.IsNullOrWhiteSpace(Config.License.CustomerPC.ConfigMode))
                {
                    App.splashScreen.AddMessage("Selecting Configuration Mode");
                    this.Dispatcher.Invoke(() => res = (bool)configModeWindow.ShowDialog());
                }

                if (!res)
                {
                    this.Dispatcher.Invoke(() => this.Close());
                    return;
                }

                // For test serial keys the license JSON is not written out, although
                // Config.License is still set for this run.
                if (!Config.License.IsTestSerialKey)
                {
                    // Save serial key
                    LicenseHelpers.WriteLicenseInfo(result.Message.ToString());
                }

                // Reached only when every needed step succeeded; DialogResult true tells the
                // caller that activation is complete.
                this.Dispatcher.Invoke(() =>
                {
                    this.DialogResult = true;
                    this.Close();
                });
            }
            catch (DbEntityValidationException dbEx)
            {
                // Entity validation errors are logged through their own helper before the message
                // is shown; any other exception is logged in full, including its stack trace.
                LogHelper.LogEntityValidationException(dbEx);
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(dbEx.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "Activate_DoWork");
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private void EnabledDisabledControls(bool isEnabled)
        {
            // Goes through the Dispatcher so it can be called from any thread.
            this.Dispatcher.Invoke(() =>
            {
                txtSerialKey.IsEnabled = btnActivate.IsEnabled = lblSerialKey.IsEnabled = isEnabled;
            });
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Puts the caret in the serial key box and brings the window to the front so the user
            // can type straight away.
            txtSerialKey.Focus();
            this.Activate();
        }
    }
}
