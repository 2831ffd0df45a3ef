/*
 * Dialog for choosing the configuration mode, Company, Site or PC, on this PC's license record.
 * Window_Loaded fills the combo box with three EvlaViaSetting items whose Value is the mode name
 * and whose Key holds the company name, site name or a fixed label, and it preselects the current
 * mode. Submit runs the save on a BackgroundWorker. The worker reads the selection through the
 * Dispatcher, sends it with LicenseManager.SaveConfigMode and, on success, updates the in-memory
 * Config and reloads settings before closing with DialogResult true.
 */
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.Licensing;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Licensing;
using LicenseManager = EvlaVia.Helpers.Licensing.LicenseManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for ConfigModeWindow.xaml
    /// </summary>
    public partial class ConfigModeWindow : Window
    {
        bool isEditConfig = false;
        public ConfigModeWindow(bool _isEditConfig = false)
        {
            this.isEditConfig = _isEditConfig;
            InitializeComponent();
        }
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            if (cmbConfigMode.SelectedItem == null)
            {
                EvlaViaMessageBox.Show("Please select a configuration mode.", "Configuration Mode", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The save runs off the UI thread; the overlay and the disabled panel block a second
            // submit meanwhile, and RunWorkerCompleted restores both once the worker finishes.
            var saveSettings = new BackgroundWorker();
            saveSettings.DoWork += new DoWorkEventHandler(SaveSettings_DoWork);
            saveSettings.RunWorkerCompleted += new RunWorkerCompletedEventHandler((object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spContentArea.IsEnabled = true;
            });

            loadingControl.IsAdornerVisible = true;
            spContentArea.IsEnabled = false;
            saveSettings.RunWorkerAsync();
        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                string selectedMode = "";
                // Controls may only be read on the UI thread, so the selection is fetched through
                // Dispatcher.Invoke; the null check in btnSubmit_Click ensures an item is
                // selected.
                this.Dispatcher.Invoke(() =>
                {
                    selectedMode = (cmbConfigMode.SelectedItem as EvlaViaSetting).Value;
                });

                LicenseManager licenseManager = new LicenseManager();
                // Only Id and ConfigMode are filled, pairing the current PC's id with the newly
                // chosen mode.
                CustomerPC customerPC = new CustomerPC();
                customerPC.Id = Config.License.CustomerPC.Id;
                customerPC.ConfigMode = selectedMode;
                ServiceResponse response = licenseManager.SaveConfigMode(customerPC);
                // On failure the service message is shown, the window stays open and Config is
                // left unchanged.
                if (!response.IsSucceeded)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(response.Message.ToString(), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    });

                }
                else
                {
                    // The local copy changes only after the service accepts the mode, and
                    // Config.LoadSettings runs on the worker thread before the window is closed on
                    // the UI thread.
                    Config.License.CustomerPC.ConfigMode = selectedMode;
                    Config.LoadSettings();
                    this.Dispatcher.Invoke(() =>
                    {
                        DialogResult = true;
                        Close();
                    });
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and its message shown, and the window stays open so the
                // user can try again.
                LogHelper.LogMessage(ex.ToString(), "", "SaveSettings_DoWork");
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                });
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // site is null when no customer site matches the PC's site id, and the Site entry then
            // gets a null Key.
            var site = Config.License.CustomerSites.FirstOrDefault(p => p.CustomerSiteId == Config.License.CustomerPC.CustomerSiteId);
            List<EvlaViaSetting> lstConfig = new List<EvlaViaSetting>();
            lstConfig.Add(new EvlaViaSetting { Value = "Company", Key = Config.License.CompanyName });
            lstConfig.Add(new EvlaViaSetting { Value = "Site", Key = site?.SiteName });
            lstConfig.Add(new EvlaViaSetting { Value = "PC", Key = "PC Specific" });
            cmbConfigMode.ItemsSource = lstConfig;
            // Preselects the entry matching the stored mode, so the current choice shows when the
            // window opens.
            cmbConfigMode.SelectedValue = Config.License.CustomerPC.ConfigMode;
        }
    }
}
