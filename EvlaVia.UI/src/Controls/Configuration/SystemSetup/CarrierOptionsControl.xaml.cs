/*
 * Shows carrier defaults, carrier map options and carrier-application auto-start choices, and
 * reads and writes them on the shared Config object. When the control loads inside a window it
 * takes over that window's save image and page title, fills the carrier and FedEx startup lists,
 * and copies the stored settings into the controls. Each auto-start checkbox is enabled only when
 * its carrier is in the supported list. Clicking the save image asks for confirmation outside PC
 * mode, asks for a password when configuration access is not granted, then writes every control
 * back to Config. Unless carrier maps are protected from overwriting, it also rebuilds the maps
 * for each licensed carrier.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Carriers.Endicia;
using EvlaVia.Helpers.DHL;
using EvlaVia.Helpers.Fedex;
using EvlaVia.Helpers.StampsDotCom;
using EvlaVia.Helpers.UPS;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.SystemSetup
{
    /// <summary>
    /// Interaction logic for CarrierOptionsControl.xaml
    /// </summary>
    public partial class CarrierOptionsControl : UserControl
    {
        /// <summary>
        /// Holds the host window's save image so Unloaded can detach the same handler that Loaded
        /// attached; it starts as a blank Image so the unsubscribe still has an object when Loaded
        /// returned early without a window.
        /// </summary>
        private Image img = new Image();
        public CarrierOptionsControl()
        {
            InitializeComponent();
        }

        #region [ Custom Methods ]

        /// <summary>
        /// Called only from Loaded; the lists are filled before any stored value is selected,
        /// because a selection can only match items that are already present.
        /// </summary>
        private void LoadSettings()
        {
            var carriers = AppUtility.GetSupportedCarriers3();
            // The blank first entry lets the user pick no default carrier; choosing it saves an
            // empty string, since an empty string is a non-null SelectedItem.
            carriers.Insert(0, "");
            comboBoxCarrier.ItemsSource = carriers;

            // Each FedExStartup value becomes one item that shows the enum's description and
            // carries the enum name in Tag.
            foreach (FedExStartup startup in EnumHelper.EnumToList<FedExStartup>())
            {
                ComboBoxItem cbi = new ComboBoxItem();
                cbi.Content = EnumHelper.GetEnumDescription(startup);
                cbi.Tag = startup.ToString();
                cmbFedExStartupField.Items.Add(cbi);
            }

            chkUnrecognizedShipViaDefaultsToGeneric.IsChecked = Config.SystemSetup.AdminOptions.DefaultCarrier.IsUnrecognizedShipViaDefaultsToGeneric;
            // The carrier is set before the service because LoadCarrierServices, run on carrier
            // selection change, refills comboBoxService from the chosen carrier.
            comboBoxCarrier.SelectedValue = Config.SystemSetup.AdminOptions.DefaultCarrier.Carrier;
            comboBoxService.SelectedValue = Config.SystemSetup.AdminOptions.DefaultCarrier.Service;
            chkClearFedExScreenToBeginTransaction.IsChecked = Config.SystemSetup.AdminOptions.CarrierOptions.IsClearFedExScreenToBeginTransaction;
            chkUtilizeSenderAddressInFedExMap.IsChecked = Config.SystemSetup.AdminOptions.CarrierOptions.IsUtilizeSenderAddressInFedExMap;
            chkDeactivateWeightInUPSMap.IsChecked = Config.SystemSetup.AdminOptions.CarrierOptions.IsDeActivateWeightInUPSMap;
            chkDontOverwriteCarrierMap.IsChecked = Config.SystemSetup.AdminOptions.CarrierOptions.DontOverwriteCarrierMaps;
            cmbFedExStartupField.SelectedValue = Config.SystemSetup.AdminOptions.CarrierOptions.FedExStartupField;
            chkAutoCheckForValidUPSExportSetting.IsChecked = Config.SystemSetup.AdminOptions.CarrierOptions.IsAutoCheckForValidUPSExportSetting;
            chkCloseImportBoxAfterReset.IsChecked = Config.SystemSetup.AdminOptions.CarrierOptions.CloseImportBoxAfterReset;
            // Every auto-start box is disabled first, and each is re-enabled below only when its
            // carrier appears in the supported list.
            chkUPSWorldShip.IsEnabled = chkFedExShipManager.IsEnabled = chkClearFedExScreenToBeginTransaction.IsEnabled = chkStamps.IsEnabled = chkPurolator.IsEnabled = chkDHLEasyShip.IsEnabled = chkSpeedee.IsEnabled = false;

            if (carriers.Contains(Carriers.UPS.ToString()))
            {
                chkUPSWorldShip.IsEnabled = true;
                chkUPSWorldShip.IsChecked = Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartUPSWorldship;
            }
            if (carriers.Contains(Carriers.FedEx.ToString()))
            {
                chkClearFedExScreenToBeginTransaction.IsEnabled = chkFedExShipManager.IsEnabled = true;
                chkFedExShipManager.IsChecked = Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartFedExShipManager;
                var customerCountryRepo = new CountryCodeRepository();
                // Looks up this PC's customer site in the license; if that site's country is
                // flagged IsFedExAlt, FedEx Ship Manager auto-start is unchecked and locked even
                // though FedEx is supported.
                var cSite = Config.License.CustomerSites.FirstOrDefault(p => p.CustomerSiteId == Config.License.CustomerPC.CustomerSiteId);
                if (cSite != null)
                {
                    string customercountryCode = cSite.CountryCode;
                    CountryCode customerCountry = customerCountryRepo.GetCountryCode(customercountryCode);
                    if (customerCountry != null && customerCountry.IsFedExAlt == true)
                    {
                        chkFedExShipManager.IsEnabled = false;
                        chkFedExShipManager.IsChecked = false;
                    }
                }
            }

            // This changes only the label; the same checkbox is saved to IsAutoStartUSPS for both
            // USPS applications.
            if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
            {
                chkStamps.Content = "USPS Endicia";
            }
            else
            {
                chkStamps.Content = "USPS StampsDotcom";
            }

            // USPS carriers appear in the list with a "USPS - " prefix, for example "USPS -
            // Endicia", so they are matched by that full text.
            if (carriers.Contains($"USPS - {Carriers.STAMPSDotCom.ToString()}") || carriers.Contains($"USPS - {Carriers.Endicia.ToString()}"))
            {
                chkStamps.IsEnabled = true;
                chkStamps.IsChecked = Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartUSPS;
            }
            if (carriers.Contains(Carriers.Purolator_C.ToString()))
            {
                chkPurolator.IsEnabled = true;
                chkPurolator.IsChecked = Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartPurolator;
            }
            if (carriers.Contains(Carriers.DHL.ToString()))
            {
                chkDHLEasyShip.IsEnabled = true;
                chkDHLEasyShip.IsChecked = Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartDHLEasyShip;
            }
            // The SpeeDee checkbox is tied to the DHLeCommerce entry in the carrier list.
            if (carriers.Contains(Carriers.DHLeCommerce.ToString()))
            {
                chkSpeedee.IsEnabled = true;
                chkSpeedee.IsChecked = Config.SystemSetup.AdminOptions.AutoStartup.IsAutoSpeeDee;
            }
        }

        /// <summary>
        /// Called only after Img_MouseDown has passed its confirmation and password checks; the
        /// combo values are written only when something is selected, so an empty selection keeps
        /// the previously stored value.
        /// </summary>
        private void SaveSettings()
        {
            Config.SystemSetup.AdminOptions.DefaultCarrier.IsUnrecognizedShipViaDefaultsToGeneric = chkUnrecognizedShipViaDefaultsToGeneric.IsChecked.Value;
            if (comboBoxCarrier.SelectedItem != null)
                Config.SystemSetup.AdminOptions.DefaultCarrier.Carrier = comboBoxCarrier.SelectedItem.ToString();
            if (comboBoxService.SelectedValue != null)
                Config.SystemSetup.AdminOptions.DefaultCarrier.Service = comboBoxService.SelectedValue.ToString();
            Config.SystemSetup.AdminOptions.CarrierOptions.IsClearFedExScreenToBeginTransaction = chkClearFedExScreenToBeginTransaction.IsChecked.Value;
            Config.SystemSetup.AdminOptions.CarrierOptions.IsUtilizeSenderAddressInFedExMap = chkUtilizeSenderAddressInFedExMap.IsChecked.Value;
            Config.SystemSetup.AdminOptions.CarrierOptions.IsDeActivateWeightInUPSMap = chkDeactivateWeightInUPSMap.IsChecked.Value;
            Config.SystemSetup.AdminOptions.CarrierOptions.DontOverwriteCarrierMaps = chkDontOverwriteCarrierMap.IsChecked.Value;
            if (cmbFedExStartupField.SelectedValue != null)
                Config.SystemSetup.AdminOptions.CarrierOptions.FedExStartupField = cmbFedExStartupField.SelectedValue.ToString();
            Config.SystemSetup.AdminOptions.CarrierOptions.IsAutoCheckForValidUPSExportSetting = chkAutoCheckForValidUPSExportSetting.IsChecked.Value;
            Config.SystemSetup.AdminOptions.CarrierOptions.CloseImportBoxAfterReset = chkCloseImportBoxAfterReset.IsChecked.Value;

            // Disabled checkboxes are saved too, so a box locked at load stores its current state,
            // for example false for FedEx in an IsFedExAlt country.
            Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartUPSWorldship = chkUPSWorldShip.IsChecked.Value;
            Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartFedExShipManager = chkFedExShipManager.IsChecked.Value;
            Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartUSPS = chkStamps.IsChecked.Value;
            Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartPurolator = chkPurolator.IsChecked.Value;
            Config.SystemSetup.AdminOptions.AutoStartup.IsAutoStartDHLEasyShip = chkDHLEasyShip.IsChecked.Value;
            Config.SystemSetup.AdminOptions.AutoStartup.IsAutoSpeeDee = chkSpeedee.IsChecked.Value;            

            // When maps are protected nothing is rebuilt; otherwise each carrier whose license
            // flag is true gets its maps rebuilt, and a null or false flag skips that carrier.
            switch (chkDontOverwriteCarrierMap.IsChecked.Value)
            {
                case true:
                    break;
                case false:
                    if (Config.License.HasUPS.HasValue)
                    {
                        switch (Config.License.HasUPS.Value)
                        {
                            case true:
                                // UPS environment values are loaded first, then the UPS map is
                                // rebuilt with the weight option the user just chose.
                                UpsUtils.GetUPSEnvironmentals(out _);
                                UpsUtils.UpsDatInitializer(chkDeactivateWeightInUPSMap.IsChecked.Value);
                                break;
                        }
                    }

                    if (Config.License.HasUSPStampDotCom.HasValue)
                    {
                        switch (Config.License.HasUSPStampDotCom.Value)
                        {
                            case true:
                                if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
                                {
                                    // This branch runs only when chkDontOverwriteCarrierMap is
                                    // unchecked, so false is what is passed here.
                                    EndiciaUtils.MapInitializer(chkDontOverwriteCarrierMap.IsChecked.Value);
                                }
                                else
                                {
                                    StampsUtils.MapInitializer(chkDontOverwriteCarrierMap.IsChecked.Value);
                                }                                
                                break;
                        }
                    }

                    if (Config.License.HasFedEx.HasValue)
                    {
                        switch (Config.License.HasFedEx.Value)
                        {
                            case true:
                                FedExUtils.GetFedExEnvironmentals();
                                // Reads the sender-address option from Config, which was updated
                                // from its checkbox earlier in this method, so the map uses the
                                // new choice.
                                FedExUtils.FedExMapInitializer(Config.SystemSetup.AdminOptions.CarrierOptions.IsUtilizeSenderAddressInFedExMap);
                                break;
                        }
                    }

                    if (Config.License.HasDHL.HasValue)
                    {
                        switch (Config.License.HasDHL.Value)
                        {
                            case true:
                                // Copies DHL maps into the DHL application path configured for the
                                // carrier.
                                DhlUtils.CopyMaps(Config.Carrier.DHL.GeneralSetup.ApplicationSettings.DhlPath);
                                break;
                        }
                    }
                    break;
            }

            // Shown after every save, whether or not maps were rebuilt.
            EvlaViaMessageBox.Show("Configuration Options has saved successfully.");
        }

        #endregion [ Custom Methods ]

        #region [ Events ]

        /// <summary>
        /// Without a host window nothing is loaded or wired; otherwise the window is expected to
        /// contain elements named lblPageTitle and btnSave.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window == null)
                return;
            var lblpagetitle = window.FindName("lblPageTitle") as Label;

            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            // Loaded attaches this handler and Unloaded detaches it, so each load cycle adds one
            // subscription to the shared save image.
            img.MouseDown += Img_MouseDown;
            lblpagetitle.Content = "Software Configuration";
            LoadSettings();
            comboBoxCarrier.Focus();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Outside PC mode the settings are shared by other PCs, so the user must confirm with
            // Yes; any other answer cancels before the password check.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() &&
                    EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
            {
                return;
            }

            // A password is required only when configuration access has not been granted; a dialog
            // result of false or null (cancelled or closed) aborts the save.
            if (Config.IsConfigurationAccess == false)
            {
                PasswordProtectionWindow pwindow = new PasswordProtectionWindow("CustomerCofig");
                bool? passWordProtection = pwindow.ShowDialog();
                if (passWordProtection != true)
                    return;
            }
            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        private void comboBoxCarrier_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadCarrierServices();
        }

        /// <summary>
        /// The service list is cleared first so services from the previous carrier don't remain;
        /// with no carrier selected it stays empty.
        /// </summary>
        private void LoadCarrierServices()
        {
            comboBoxService.ItemsSource = null;
            if (comboBoxCarrier.SelectedItem == null)
            {
                return;
            }

            comboBoxService.IsEnabled = true;
            var repo = new CarrierServicesRepository();
            // The "USPS - " prefix is removed before the lookup, so "USPS - Endicia" queries
            // services for "Endicia".
            comboBoxService.ItemsSource = repo.GetByCarrier(comboBoxCarrier.SelectedItem.ToString().Replace("USPS - ", ""));
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops any typed text that Utils.IsTextAllowed rejects.
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        #endregion [ Events ]

        /// <summary>
        /// Re-enables the UPS weight option, then unchecks and locks it while carrier maps are
        /// protected, because the weight setting is only used when the UPS map is rebuilt on save.
        /// </summary>
        private void ChkDontOverwriteCarrierMap_Checked(object sender, RoutedEventArgs e)
        {
            chkDeactivateWeightInUPSMap.IsEnabled = true;
            if (chkDontOverwriteCarrierMap.IsChecked.Value)
            {
                chkDeactivateWeightInUPSMap.IsChecked = chkDeactivateWeightInUPSMap.IsEnabled = false;
            }
        }
    }
}
