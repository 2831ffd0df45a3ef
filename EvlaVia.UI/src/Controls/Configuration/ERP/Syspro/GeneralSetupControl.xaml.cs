using Microsoft.Win32;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Configuration.ERP.Brironix;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using dg = System.Windows.Forms;

namespace EvlaVia.UI.Controls.Configuration.ERP.Syspro
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        System.Windows.Controls.Image img = new Image();
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = string.Format("{0}{1}", "General Setup - ", Config.ERP.Syspro.Mode);
            LoadSettings();
        }

        private void LoadSettings()
        {
            cbContact.IsNotDisplayEvlaVia = cbCompany.IsNotDisplayEvlaVia = cbAddress1.IsNotDisplayEvlaVia = cbAddress2.IsNotDisplayEvlaVia = cbCountry.IsNotDisplayEvlaVia = cbCity.IsNotDisplayEvlaVia = cbState.IsNotDisplayEvlaVia = cbPhoneExt.IsNotDisplayEvlaVia = cbPostalCode.IsNotDisplayEvlaVia = true;
            cbBTPCompany.IsNotDisplayEvlaVia = cbBTPAddress1.IsNotDisplayEvlaVia = cbBTPAddress2.IsNotDisplayEvlaVia = cbBTPCity.IsNotDisplayEvlaVia = cbBTPState.IsNotDisplayEvlaVia = cbBTPPostalCode.IsNotDisplayEvlaVia = cbBTPCountry.IsNotDisplayEvlaVia = true;
            cbContact.Bind();
            cbCompany.Bind();
            cbAddress1.Bind();
            cbAddress2.Bind();
            cbCountry.Bind();
            cbCity.Bind();
            cbState.Bind();
            cbPhoneExt.Bind();
            cbPostalCode.Bind();
            cbBTPCompany.Bind();
            cbBTPAddress1.Bind();
            cbBTPAddress2.Bind();
            cbBTPCity.Bind();
            cbBTPState.Bind();
            cbBTPPostalCode.Bind();
            cbBTPCountry.Bind();
            cbBTPPhoneExt.Bind();
            cbBTPFax.Bind();

            gridPostalCode.IsEnabled = Config.SystemSetup.AdminOptions.OperatorOptions.AllowPostalcodeMapping;

            cbContact.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact);
            cbCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company);
            cbAddress1.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1);
            cbAddress2.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2);
            cbCountry.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country);
            cbCity.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.City);
            cbState.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.State);
            cbPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt);
            cbPostalCode.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode);

            cbBTPCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company);
            cbBTPAddress1.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1);
            cbBTPAddress2.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2);
            cbBTPCity.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City);
            cbBTPState.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State);
            cbBTPPostalCode.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode);
            cbBTPCountry.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country);
            chkUtilizeMasterAccount.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.BillThirdPartyAddress.IsUtilizeMasterAccount;
            cbBTPPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt);
            cbBTPFax.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax);

            //Turn off Result Reporter from note
            chkTurnOFFResultReporter.IsChecked = Config.ERP.OrderOptions.GeneralSetup.IsTurnOFFResultReporter;

            chkInsertSignatureRequiredNotice.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertSignatureRequired;
            chkInsertCODNotice.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertCODNotice;
            chkInsertCollectNotice.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertCollectNotice;
            chkInsertPrepaidNotice.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertPrepaidNotice;
            chkInsertThirdPartyNotice.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertThirdPartyNotice;

            chkInsertFreeFreightNotice.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertFreeFreightNotice;
            chkInsertNoInsuranceNotice.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertNoInsuranceNotice;
            chkHideWeight.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsHideWeight;

            //Data sources
            List<ERPDataSource> configerpDB = new ERPDataSourceRepository().GetAlternationConnections();
            comboErpDBValue.ItemsSource = configerpDB;

            //Advanced Options
            chkUtilizeProAsTrackingPrefix.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsTrackingPrefix;
            chkCadacusFileWeight.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsUseCadacusFileWeight;
            chkWriteHeaderAndDetailLines.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.CanWriteHeaderAndDetailLines;

            var packagingType = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType;
            rdSQLite.IsChecked = true;

            if (packagingType == PackagingOptionType.SyteLineShipConnect.ToString())
            {
                cmbPackingType.Text = PackagingOptionType.SyteLineShipConnect.GetEnumDescription();
            }
            else if (packagingType == PackagingOptionType.DataScope.ToString())
            {
                cmbPackingType.Text = "Datascope";
            }
            else
                cmbPackingType.Text = packagingType;

            cmbPackingType_SelectionChanged(null, null);

            if (Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsEDIShippingFilePolling || packagingType == PackagingOptionType.Cadacus.ToString())
                txtFileLocation.Text = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation;
            else if (packagingType.ToLower() == PackagingOptionType.DataScope.ToString().ToLower())
            {
                txtDataScopeFileLocation.Text = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation;
                chkDatascopeAllowUIShip.IsChecked = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsDatascopeAllowUIShipping;
            }
            else if (packagingType == PackagingOptionType.riteSCAN.ToString())
            {
                if (Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceType == RiteScanDataSourceType.Brironix.ToString())
                {
                    rdSQLServer.IsChecked = true;
                    comboErpDBValue.SelectedValue = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceId;
                }
                else
                {
                    rdSQLite.IsChecked = true;
                    txtDBPath.Text = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDBPath;
                }
            }

            if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.AutoShipping.ToString())
                cmbShipmentMode.Text = "Auto Shipping";
            else if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.UIShipping.ToString())
                cmbShipmentMode.Text = "UI Shipping";
            else if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString())
                cmbShipmentMode.Text = "Disconnected UI Shipping";
        }

        private void SaveSettings()
        {
            var packagingTypeNote = cmbPackingType.Text.ToLower();
            bool _isPackingTypeEmpty = packagingTypeNote == string.Empty;
            bool _isCadatus = packagingTypeNote == PackagingOptionType.Cadacus.ToString().ToLower();
            bool _isDataScope = packagingTypeNote == PackagingOptionType.DataScope.ToString().ToLower();
            bool _isTranSend = packagingTypeNote == PackagingOptionType.TranSend.ToString().ToLower();
            bool _isRiteScan = packagingTypeNote == PackagingOptionType.riteSCAN.ToString().ToLower();
            bool _isEvlaViaShipConnect = packagingTypeNote == PackagingOptionType.SyteLineShipConnect.GetEnumDescription().ToString().ToLower();

            bool _isRiteScanSQLite = rdSQLite.IsChecked.GetValueOrDefault();
            bool _isRiteScanSQLServer = rdSQLServer.IsChecked.GetValueOrDefault();
            if (_isCadatus && !Directory.Exists(txtFileLocation.Text))
            {
                EvlaViaMessageBox.Show("File Location doesn't exists.", "Folder not found", MessageBoxButton.OK, MessageBoxImage.Error);
                txtFileLocation.Focus();
                return;
            }
            else if (_isDataScope)
            {
                if (!Directory.Exists(txtDataScopeFileLocation.Text))
                {
                    EvlaViaMessageBox.Show("File Location doesn't exists.", "Folder not found", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtDataScopeFileLocation.Focus();
                    return;
                }
                else
                {
                    var upsAPICredentialsFromLM = EvlaVia.SLC.Library.Helpers.SettingsHelper.GetFieldValue(SLCFieldNames.UPSAPICredentials.ToString());
                    var _apiKey = Config.SystemSetup.CarrierOptions.FedEx.ApiKey;
                    var _password = Config.SystemSetup.CarrierOptions.FedEx.Password;

                    if (string.IsNullOrEmpty(_apiKey) || string.IsNullOrEmpty(_password))
                    {
                        if (string.IsNullOrWhiteSpace(upsAPICredentialsFromLM))
                        {
                            EvlaViaMessageBox.Show("UPS or FedEx API credentials are not saved yet, please add them.", "API Credentials", MessageBoxButton.OK, MessageBoxImage.Warning);
                        }
                    }
                }
            }
            else if (_isRiteScan && _isRiteScanSQLite && !File.Exists(txtDBPath.Text))
            {
                EvlaViaMessageBox.Show("File Location doesn't exists.", "Folder not found", MessageBoxButton.OK, MessageBoxImage.Error);
                txtDBPath.Focus();
                return;
            }
            else if (_isRiteScan && _isRiteScanSQLServer && comboErpDBValue.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select data source", "Datasource missing", MessageBoxButton.OK, MessageBoxImage.Error);
                comboErpDBValue.Focus();
                return;
            }
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact = cbContact.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company = cbCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1 = cbAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2 = cbAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country = cbCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.City = cbCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.State = cbState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt = cbPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode = cbPostalCode.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company = cbBTPCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1 = cbBTPAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2 = cbBTPAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City = cbBTPCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State = cbBTPState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode = cbBTPPostalCode.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country = cbBTPCountry.GetValueFromSelectedHierarchy();
            Config.ERP.Syspro.OrderOptions.GeneralSetup.BillThirdPartyAddress.IsUtilizeMasterAccount = chkUtilizeMasterAccount.IsChecked.Value;
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax = cbBTPFax.GetValueFromSelectedHierarchy();

            //Turn off Result Reporter from note
            Config.ERP.OrderOptions.GeneralSetup.IsTurnOFFResultReporter = chkTurnOFFResultReporter.IsChecked.Value;

            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertSignatureRequired = chkInsertSignatureRequiredNotice.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertCODNotice = chkInsertCODNotice.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertCollectNotice = chkInsertCollectNotice.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertPrepaidNotice = chkInsertPrepaidNotice.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertThirdPartyNotice = chkInsertThirdPartyNotice.IsChecked.Value;

            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertFreeFreightNotice = chkInsertFreeFreightNotice.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsInsertNoInsuranceNotice = chkInsertNoInsuranceNotice.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsHideWeight = chkHideWeight.IsChecked.Value;

            //Advanced Options
            Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsTrackingPrefix = chkUtilizeProAsTrackingPrefix.IsChecked.Value;
            if (_isPackingTypeEmpty)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = string.Empty;
            }
            else if (_isCadatus)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.Cadacus.ToString();
                Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation = txtFileLocation.Text;
                Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsUseCadacusFileWeight = chkCadacusFileWeight.IsChecked.Value;
                Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.CanWriteHeaderAndDetailLines = chkWriteHeaderAndDetailLines.IsChecked.Value;
            }
            else if (_isDataScope)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.DataScope.ToString();
                Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.FileLocation = txtDataScopeFileLocation.Text;
                Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsDatascopeAllowUIShipping = chkDatascopeAllowUIShip.IsChecked.Value;
            }
            else if (_isTranSend)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.TranSend.ToString();
            }
            else if (_isRiteScan)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.riteSCAN.ToString();
                if (_isRiteScanSQLServer)
                {
                    Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceType = RiteScanDataSourceType.Brironix.ToString();
                    if (comboErpDBValue.SelectedValue != null)
                    {
                        Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceId = comboErpDBValue.SelectedValue.ToString();
                    }
                }
                else
                {
                    Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDataSourceType = RiteScanDataSourceType.SQLite.ToString();
                    Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.RiteScanDBPath = txtDBPath.Text;
                }
            }
            else if (_isEvlaViaShipConnect)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.SyteLineShipConnect.ToString();
                if (cmbShipmentMode.Text == "Auto Shipping")
                {
                    Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.AutoShipping.ToString();
                }
                else if (cmbShipmentMode.Text == "UI Shipping")
                {
                    Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.UIShipping.ToString();
                }
                else if (cmbShipmentMode.Text == "Disconnected UI Shipping")
                {
                    Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();
                }
            }


            EvlaViaMessageBox.Show("General Setup has been sucessfully saved.");
        }

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult messageBoxResult = EvlaViaMessageBox.Show(string.Format("{0}{1} {2}{3}{4}{5}", "Any changes you make will apply to all PCs using ", Config.License.CustomerPC.ConfigMode, "Mode within this ", Config.License.CustomerPC.ConfigMode, ".", Environment.NewLine + Environment.NewLine + "Do you want to continue?"), "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (messageBoxResult != MessageBoxResult.Yes)
                    return;
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                    return;
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            dg.FolderBrowserDialog dialog = new dg.FolderBrowserDialog();

            if (dialog.ShowDialog() == dg.DialogResult.OK)
            {
                txtFileLocation.Text = dialog.SelectedPath;
            }
        }

        private void ChkTurnOFFResultReporter_Checked(object sender, RoutedEventArgs e)
        {
            sp1.IsEnabled = sp2.IsEnabled = chkInsertSignatureRequiredNotice.IsEnabled = true;

            if ((bool)chkTurnOFFResultReporter.IsChecked)
                sp1.IsEnabled = sp2.IsEnabled = chkInsertSignatureRequiredNotice.IsEnabled = false;
        }

        private void btnDbPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            if (!string.IsNullOrWhiteSpace(txtDBPath.Text))
                dlg.InitialDirectory = Path.GetDirectoryName(txtDBPath.Text);

            if (dlg.ShowDialog().GetValueOrDefault())
            {
                txtDBPath.Text = dlg.FileName;
            }
        }

        private void rdRiteScanOption_Checked(object sender, RoutedEventArgs e)
        {
            gdSQLite.Visibility = gdSQLSever.Visibility = Visibility.Collapsed;
            if (rdSQLServer.IsChecked.Value)
                gdSQLSever.Visibility = Visibility.Visible;
            else
                gdSQLite.Visibility = Visibility.Visible;
        }

        private void btnDataScopeBrowse_Click(object sender, RoutedEventArgs e)
        {
            dg.FolderBrowserDialog dialog = new dg.FolderBrowserDialog();

            if (dialog.ShowDialog() == dg.DialogResult.OK)
            {
                txtDataScopeFileLocation.Text = dialog.SelectedPath;
            }
        }

        private void cmbPackingType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string packingValue = "";
            if (cmbPackingType.SelectedValue != null)
                packingValue = (cmbPackingType.SelectedValue as ComboBoxItem).Content.ToString().ToLower();

            spCadacus.Visibility = spRiteScan.Visibility = spDataScope.Visibility = spTranSend.Visibility = Visibility.Collapsed;

            if (packingValue == PackagingOptionType.Cadacus.ToString().ToLower())
                spCadacus.Visibility = Visibility.Visible;
            else if (packingValue == PackagingOptionType.riteSCAN.ToString().ToLower())
                spRiteScan.Visibility = Visibility.Visible;
            else if (packingValue == PackagingOptionType.DataScope.ToString().ToLower())
                spDataScope.Visibility = Visibility.Visible;
            else if (packingValue == PackagingOptionType.SyteLineShipConnect.GetEnumDescription().ToLower())
                spTranSend.Visibility = Visibility.Visible;
        }
    }
}
