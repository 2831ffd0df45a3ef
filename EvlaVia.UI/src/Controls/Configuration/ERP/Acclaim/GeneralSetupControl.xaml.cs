using Microsoft.Win32;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Acclaim
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : System.Windows.Controls.UserControl
    {
        Image img = new Image();
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);

            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = "General Setup";

            LoadSettings();
        }

        private void LoadSettings()
        {
            cbPostalCode.IsNotDisplayEvlaVia = cbPhoneExt.IsNotDisplayEvlaVia = cbState.IsNotDisplayEvlaVia =
                cbCity.IsNotDisplayEvlaVia = cbCountry.IsNotDisplayEvlaVia = cbAddress2.IsNotDisplayEvlaVia = cbAddress1.IsNotDisplayEvlaVia =
                cbCompany.IsNotDisplayEvlaVia = cbContact.IsNotDisplayEvlaVia = true;

            cbBTPPostalCode.IsNotDisplayEvlaVia = cbBTPState.IsNotDisplayEvlaVia =
                cbBTPCity.IsNotDisplayEvlaVia = cbBTPAddress2.IsNotDisplayEvlaVia = cbBTPAddress1.IsNotDisplayEvlaVia =
                cbBTPCompany.IsNotDisplayEvlaVia = true;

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
            cbBTPPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt);
            cbBTPFax.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax);
            
            var packagingType = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType;

            rdSQLite.IsChecked = true;

            if (packagingType == PackagingOptionType.TranSend.ToString())
            {
                cmbPackingType.Text = PackagingOptionType.TranSend.GetEnumDescription();
            }
            else if (packagingType == PackagingOptionType.DataScope.ToString())
            {
                cmbPackingType.Text = "Datascope";
            }
            else
            {
                cmbPackingType.Text = packagingType;
            }

            cmbPackingType_SelectionChanged(null, null);

            if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.AutoShipping.ToString())
            {
                cmbShipmentMode.Text = "Auto Shipping";
            }
            else if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.UIShipping.ToString())
            {
                cmbShipmentMode.Text = "UI Shipping";
            }
            else if (Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode == EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString())
            {
                cmbShipmentMode.Text = "Disconnected UI Shipping";
            }
        }

        private void SaveSettings()
        {
            var packType = cmbPackingType.Text.ToLower();

            var isTransend = packType == PackagingOptionType.TranSend.GetEnumDescription().ToString().ToLower();
            var noPackType = packType == string.Empty;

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
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax = cbBTPFax.GetValueFromSelectedHierarchy();
            
            #region Packing Options
            if (noPackType)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = string.Empty;
            }
            else if (isTransend)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.TranSend.ToString();

                if (cmbShipmentMode.Text == "Auto Shipping") Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.AutoShipping.ToString();
                else if (cmbShipmentMode.Text == "UI Shipping") Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.UIShipping.ToString(); 
                else if (cmbShipmentMode.Text == "Disconnected UI Shipping") Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();      
            }
            else if (Enum.TryParse(cmbPackingType.Text, true, out PackagingOptionType otherPackType))
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = otherPackType.ToString();
            }
            #endregion

            EvlaViaMessageBox.Show("General Setup has been sucessfully saved.");
        }

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo,
                    MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                Windows.PasswordProtectionWindow passwordWindow = new Windows.PasswordProtectionWindow("CustomerCofig");
                if (!passwordWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        private void cmbPackingType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmbType = "";
            if (cmbPackingType.SelectedValue != null)
            {
                cmbType = (cmbPackingType.SelectedValue as ComboBoxItem).Content.ToString().ToLower();
            }
            spDataScope.Visibility = spRiteScan.Visibility = spCadacus.Visibility = spTranSend.Visibility = Visibility.Collapsed;

            if (cmbType == PackagingOptionType.Cadacus.ToString().ToLower())
            {
                spCadacus.Visibility = Visibility.Visible;
            }
            else if (cmbType == PackagingOptionType.riteSCAN.ToString().ToLower())
            {
                spRiteScan.Visibility = Visibility.Visible;
            }
            else if (cmbType == PackagingOptionType.DataScope.ToString().ToLower())
            {
                spDataScope.Visibility = Visibility.Visible;
            }
            else if (cmbType == PackagingOptionType.TranSend.GetEnumDescription().ToLower())
            {
                spTranSend.Visibility = Visibility.Visible;
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtFileLocation.Text = folderBrowserDialog1.SelectedPath;
                }
            }
        }

        private void btnDbPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            if (!string.IsNullOrWhiteSpace(txtDBPath.Text))
            {
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(txtDBPath.Text);
            }

            if (openFileDialog.ShowDialog().GetValueOrDefault())
            {
                txtDBPath.Text = openFileDialog.FileName;
            }
        }

        private void btnDataScopeBrowse_Click(object sender, RoutedEventArgs e)
        {
            using (var folderBrowser = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtDataScopeFileLocation.Text = folderBrowser.SelectedPath;
                }
            }
        }

        private void rdRiteScanOption_Checked(object sender, RoutedEventArgs e)
        {
            gdSQLite.Visibility = gdSQLSever.Visibility = Visibility.Collapsed;

            if (rdSQLServer.IsChecked.Value)
            {
                gdSQLSever.Visibility = Visibility.Visible;
            }
            else
            {
                gdSQLite.Visibility = Visibility.Visible;
            }
        }
    }
}
