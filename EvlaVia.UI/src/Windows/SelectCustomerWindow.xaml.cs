/*
 * Loads the active customers in the background, lets staff pick one, and activates that customer's
 * licence on a second background worker. Activation stores the returned licence in Config.License.
 * It may then open the data source dialog and the site registration dialog modally before
 * finishing, and a non-true result from either dialog closes this window without success. Each
 * worker shows the loading adorner and disables the inputs while it runs, and its completion
 * handler restores them. The window sets DialogResult true only after every step succeeds.
 */
using Newtonsoft.Json;

using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.Helpers.Licensing;
using LicenseManager = EvlaVia.Helpers.Licensing.LicenseManager;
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

using QDateTime = System.DateTime;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for SelectCustomerWindow.xaml
    /// </summary>
    /// 
    public partial class SelectCustomerWindow : Window
    {
        /// <summary>
        /// Shared by both workers, and its calls are made only from their DoWork handlers, never on
        /// the UI thread.
        /// </summary>
        LicenseManager licenseManager = new LicenseManager();
        /// <summary>
        /// Set on the UI thread from the selected item before the activation worker starts, then
        /// read by Activate_DoWork.
        /// </summary>
        int customerId = 0;
        /// <summary>
        /// These dialogs are created once with this window and opened modally from Activate_DoWork
        /// only when a step requires them.
        /// </summary>
        RegisterSiteWindow registerSiteWindow = new RegisterSiteWindow();
        EvlaViaDataSourceWindow evlaViaDataSourceWindow = new EvlaViaDataSourceWindow();
        ConfigModeWindow configModeWindow = new ConfigModeWindow(false);
        public SelectCustomerWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            GetCustomers();
            cmbCustomer.Focus();
            Activate();
        }

        /// <summary>
        /// The completion handler runs back on the UI thread and re-enables the inputs whether the
        /// load succeeded or failed.
        /// </summary>
        private void GetCustomers()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                EnabledDisabledControls(true);
            };
            loadingControl.IsAdornerVisible = true;
            EnabledDisabledControls(false);
            worker.RunWorkerAsync();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var result = licenseManager.GetActiveCustomers();
                if (!result.IsSucceeded)
                {
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(result.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                    return;
                }
                // The combo box shows CompanyName in this sorted order, and its SelectedValue
                // yields CustomerId.
                var customers = JsonConvert.DeserializeObject<List<CustomerDetailsModel>>(result.Message.ToString()).OrderBy(p => p.CompanyName).ToList();
                // ItemsSource is set through the dispatcher because this code runs on the worker
                // thread.
                Dispatcher.Invoke(() =>
                {
                    cmbCustomer.ItemsSource = customers;
                    cmbCustomer.DisplayMemberPath = nameof(CustomerDetailsModel.CompanyName);
                    cmbCustomer.SelectedValuePath = nameof(CustomerDetailsModel.CustomerId);
                });

            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "Worker_DoWork");
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnActivate_Click(object sender, RoutedEventArgs e)
        {
            // Nothing can be selected when the load failed or returned no customers, so activation
            // stops here.
            if (cmbCustomer.SelectedItem == null)
            {
                EvlaViaMessageBox.Show("Please select customer", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // SelectedValue is the CustomerId configured in Worker_DoWork. It is read here on the
            // UI thread because the worker cannot touch the combo box.
            customerId = Convert.ToInt32(cmbCustomer.SelectedValue.ToString());
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += Activate_DoWork;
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
                var result = licenseManager.ActivateCustomerLicense(customerId);
                // Holds the result of the dialogs below. It stays true when no dialog is needed,
                // so the later checks pass.
                bool res = true;
                if (!result.IsSucceeded)
                {
                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(result.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                    return;
                }
                var licenseConfig = JsonConvert.DeserializeObject<LicenseConfig>(result.Message.ToString());
                // Config.License must be set before the data source dialog opens, because that
                // dialog fills its fields from Config.License and saves the new source under
                // Config.License.CustomerId.
                Config.License = licenseConfig;

                if (!string.IsNullOrWhiteSpace(Config.License.SubDomain))
                {
                    Config.License.EvlaViaCentralEndpoint = Utils.GetEvlaViaCentralEndpoint(Config.License.SubDomain);
                }

                var helper = new SqlClientHelper(ConnectionString.EvlaViaDB);

                // The dialog opens when the licence has no primary data source or the current
                // connection cannot be opened. Invoke blocks this worker until the user closes the
                // dialog, and only a true result lets activation go on.
                if (Config.License.EvlaViaDataSources.FirstOrDefault(p => p.IsPrimary) == null || !helper.IsValidConnection())
                {
                    Dispatcher.Invoke(() =>
                    {
                        res = evlaViaDataSourceWindow.ShowDialog().Value;
                    });
                }

                if (!res)
                {
                    Dispatcher.Invoke(() =>
                    {
                        Close();
                    });
                    return;
                }

                // A licence without a CustomerSiteId needs a site registered first. The same rule
                // applies: closing the registration dialog without a true result ends activation.
                if (!licenseConfig.CustomerSiteId.HasValue)
                {
                    Dispatcher.Invoke(() =>
                    {
                        res = registerSiteWindow.ShowDialog().Value;
                    });
                }

                if (!res)
                {
                    Dispatcher.Invoke(() =>
                    {
                        Close();
                    });
                    return;
                }

                Config.License.CustomerPC.ConfigMode = "PC";
                // Test serial keys are never passed to WriteLicenseInfo. The text written is the
                // server's response, not the Config.License object changed above.
                if (!Config.License.IsTestSerialKey)
                {
                    LicenseHelpers.WriteLicenseInfo(result.Message.ToString());
                }

                Dispatcher.Invoke(() =>
                {
                    DialogResult = true;
                    Close();
                });

            }
            catch (System.Data.Entity.Validation.DbEntityValidationException dbEx)
            {
                // Entity validation failures get their own log call before the message is shown.
                // Every other exception is logged as text under this method's name.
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

        /// <summary>
        /// Wraps the change in Dispatcher.Invoke so it can be called from any thread. When called
        /// on the UI thread, it runs at once.
        /// </summary>
        private void EnabledDisabledControls(bool isEnabled)
        {
            Dispatcher.Invoke(() =>
            {
                btnActivate.IsEnabled = lblCustomer.IsEnabled = cmbCustomer.IsEnabled = isEnabled;
            });
        }
    }
}
