using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Serialization;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using System.ServiceModel.Description;
using EvlaVia.Helpers;
using System.Windows.Controls.Primitives;
using EvlaVia.UI.Windows;
using WinForm = System.Windows.Forms;

namespace EvlaVia.UI.Controls.Configuration.ERP.Prinetra
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        Image img = new Image();
        public GeneralSetupControl()
        {
            this.InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = Window.GetWindow(this);
            var label = window.FindName("lblPageTitle") as System.Windows.Controls.Label;
            img = window.FindName("btnSave") as System.Windows.Controls.Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            label.Content = "General Setup";
            LoadSettings();
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            this.cbPhoneExt.IsNotDisplayEvlaVia = this.cbPostalCode.IsNotDisplayEvlaVia = this.cbState.IsNotDisplayEvlaVia = this.cbCity.IsNotDisplayEvlaVia = this.cbCountry.IsNotDisplayEvlaVia = this.cbAddress2.IsNotDisplayEvlaVia = this.cbAddress1.IsNotDisplayEvlaVia = this.cbCompany.IsNotDisplayEvlaVia = this.cbContact.IsNotDisplayEvlaVia = true;

            this.cbBTPCompany.IsNotDisplayEvlaVia = this.cbBTPAddress1.IsNotDisplayEvlaVia = this.cbBTPAddress2.IsNotDisplayEvlaVia = this.cbBTPCity.IsNotDisplayEvlaVia = this.cbBTPState.IsNotDisplayEvlaVia = this.cbBTPPostalCode.IsNotDisplayEvlaVia = true;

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

            this.gridPostalCode.IsEnabled = Config.SystemSetup.AdminOptions.OperatorOptions.AllowPostalcodeMapping;

            this.cbContact.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact);
            this.cbCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company);
            this.cbAddress1.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1);
            this.cbAddress2.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2);
            this.cbCountry.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country);
            this.cbCity.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.City);
            this.cbState.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.State);
            this.cbPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt);
            this.cbPostalCode.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode);


            this.cbBTPCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company);
            this.cbBTPAddress1.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1);
            this.cbBTPAddress2.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2);
            this.cbBTPCity.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City);
            this.cbBTPState.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State);
            this.cbBTPPostalCode.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode);
            this.cbBTPPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt);
            this.cbBTPFax.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax);
            this.cbBTPCountry.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country);


            this.chkTurnOFFResultReporter.IsEnabled = true;
            this.chkTurnOFFResultReporter.IsChecked = Config.ERP.OrderOptions.GeneralSetup.IsTurnOFFResultReporter;

            var packagingType = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType;

            rdSQLite.IsChecked = true;

            if (packagingType == PackagingOptionType.TranSend.ToString())
                cmbPackingType.Text = EnumHelper.GetEnumDescription(PackagingOptionType.TranSend);
            else if (packagingType == PackagingOptionType.DataScope.ToString())
                cmbPackingType.Text = "Datascope";
            else
                cmbPackingType.Text = packagingType;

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

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            var selectedPackingName = this.cmbPackingType.Text.ToLower();
            var isNone = (selectedPackingName == System.String.Empty);
            var isTransEnterprise = (selectedPackingName == EnumHelper.GetEnumDescription(PackagingOptionType.TranSend).ToString().ToLower());

            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact = this.cbContact.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company = this.cbCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1 = this.cbAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2 = this.cbAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country = this.cbCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.City = this.cbCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.State = this.cbState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt = this.cbPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode = this.cbPostalCode.GetValueFromSelectedHierarchy();


            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company = this.cbBTPCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1 = this.cbBTPAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2 = this.cbBTPAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City = this.cbBTPCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State = this.cbBTPState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode = this.cbBTPPostalCode.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = this.cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax = this.cbBTPFax.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country = this.cbBTPCountry.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.GeneralSetup.IsTurnOFFResultReporter = this.chkTurnOFFResultReporter.IsChecked.Value;

            if (isNone)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = string.Empty;
            }
            else if (isTransEnterprise)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.TranSend.ToString();
                if(this.cmbShipmentMode.Text == "Auto Shipping")
                {
                    Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.AutoShipping.ToString();
                }
                else if(this.cmbShipmentMode.Text == "UI Shipping")
                {
                    Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.UIShipping.ToString();
                }
                else if (this.cmbShipmentMode.Text == "Disconnected UI Shipping")
                {
                    Config.ERP.OrderOptions.GeneralSetup.PackingOptions.EvlaViaPackShipmentMode = EvlaViaPackShipmentMode.DisconnectedUIShipping.ToString();
                }
                
            }
            else if (Enum.TryParse(this.cmbPackingType.Text, true, out PackagingOptionType otherPackType))
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = otherPackType.ToString();
            }

            EvlaViaMessageBox.Show("General Setup has been sucessfully saved.");
        }

        #region "Event Handlers"

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow p = new PasswordProtectionWindow("CustomerCofig");
                if (!p.ShowDialog().Value)
                    return;
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        private void cmbPackingType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string packingType = "";

            if (cmbPackingType.SelectedValue != null)
            {
                packingType = (cmbPackingType.SelectedValue as ComboBoxItem).Content.ToString().ToLower();
            }

            spCadacus.Visibility = spDataScope.Visibility = spRiteScan.Visibility = spTranSend.Visibility = System.Windows.Visibility.Collapsed;

            if (packingType == PackagingOptionType.Cadacus.ToString().ToLower())
                spCadacus.Visibility = System.Windows.Visibility.Visible;
            else if (packingType == PackagingOptionType.riteSCAN.ToString().ToLower())
                spRiteScan.Visibility = System.Windows.Visibility.Visible;
            else if (packingType == PackagingOptionType.DataScope.ToString().ToLower())
                spDataScope.Visibility = System.Windows.Visibility.Visible;
            else if (packingType == EnumHelper.GetEnumDescription(PackagingOptionType.TranSend).ToLower())
                spTranSend.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            WinForm.FolderBrowserDialog folderBrowserDialog = new WinForm.FolderBrowserDialog();
            WinForm.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult == WinForm.DialogResult.OK)
            {
                this.txtFileLocation.Text = folderBrowserDialog.SelectedPath;
            }
        }
        private void btnDbPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog();
            if (!string.IsNullOrWhiteSpace(this.txtDBPath.Text))
            {
                openFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(this.txtDBPath.Text);
            }

            if (openFileDialog.ShowDialog().GetValueOrDefault() == true)
            {
                this.txtDBPath.Text = openFileDialog.FileName;
            }
        }
        private void btnDataScopeBrowse_Click(object sender, RoutedEventArgs e)
        {
            WinForm.FolderBrowserDialog folderBrowserDialog = new WinForm.FolderBrowserDialog();
            WinForm.DialogResult dialogResult = folderBrowserDialog.ShowDialog();
            if (dialogResult == WinForm.DialogResult.OK)
            {
                this.txtDataScopeFileLocation.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void rdRiteScanOption_Checked(object sender, RoutedEventArgs e)
        {
          
            gdSQLite.Visibility = gdSQLSever.Visibility = System.Windows.Visibility.Collapsed;

            if (rdSQLServer.IsChecked.GetValueOrDefault())
                gdSQLSever.Visibility = System.Windows.Visibility.Visible;
            else
                gdSQLite.Visibility =System.Windows.Visibility.Visible;
        }
        #endregion
    }

}
