using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;


namespace EvlaVia.UI.Controls.Configuration.ERP.Syteline
{
    public partial class GeneralSetupControl : UserControl
    {
        Image img=new Image();

        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            Label pageTitle = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;

            pageTitle.Content = "General Setup";

            LoadSettings();
        }

        private void LoadSettings()
        {
            cbPhoneExt.IsNotDisplayEvlaVia = cbPostalCode.IsNotDisplayEvlaVia = cbState.IsNotDisplayEvlaVia = cbCity.IsNotDisplayEvlaVia = cbCountry.IsNotDisplayEvlaVia
           = cbAddress2.IsNotDisplayEvlaVia = cbAddress1.IsNotDisplayEvlaVia = cbCompany.IsNotDisplayEvlaVia = cbContact.IsNotDisplayEvlaVia = true;

            cbBTPPostalCode.IsNotDisplayEvlaVia = cbBTPState.IsNotDisplayEvlaVia = cbBTPCity.IsNotDisplayEvlaVia = cbBTPAddress2.IsNotDisplayEvlaVia
           = cbBTPAddress1.IsNotDisplayEvlaVia = cbBTPCompany.IsNotDisplayEvlaVia = true;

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
            
            string packingValue = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType;
            rdSQLite.IsChecked = true;

            if (packingValue == PackagingOptionType.TranSend.ToString())
            {
                cmbPackingType.Text = PackagingOptionType.TranSend.GetEnumDescription();
            }
            else if(packingValue == PackagingOptionType.DataScope.ToString())
            {
                cmbPackingType.Text = "Datascope";
            }
            else
            {
                cmbPackingType.Text = packingValue;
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
            string packingType = cmbPackingType.Text.ToLower();
            bool isNone = packingType == string.Empty ? true : false;
            bool isTranSend = packingType == PackagingOptionType.TranSend.GetEnumDescription().ToString().ToLower() ? true : false;

            //Save Ship To
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact = cbContact.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company = cbCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1 = cbAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2 = cbAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country = cbCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.City = cbCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.State = cbState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt = cbPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode = cbPostalCode.GetValueFromSelectedHierarchy();

            //Save Bill Third Party Address
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company = cbBTPCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1 = cbBTPAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2 = cbBTPAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City = cbBTPCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State = cbBTPState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode = cbBTPPostalCode.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax = cbBTPFax.GetValueFromSelectedHierarchy();

            if (isNone)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = string.Empty;
            }
            else if (isTranSend)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.TranSend.ToString();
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
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode +
                   " Mode within this " + Config.License.CustomerPC.ConfigMode + "." +
                   Environment.NewLine +
                   Environment.NewLine +
                   "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pp = new PasswordProtectionWindow("CustomerCofig");
                if (!(bool)pp.ShowDialog()) return;
            }
            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        private void cmbPackingType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string type = "";
            if (cmbPackingType.SelectedValue != null)
            {
                type = (cmbPackingType.SelectedValue as ComboBoxItem).Content.ToString().ToLower();
            }

            spCadacus.Visibility = spRiteScan.Visibility = spDataScope.Visibility = spTranSend.Visibility = Visibility.Collapsed;
            if (type == PackagingOptionType.Cadacus.ToString().ToLower())
            {
                spCadacus.Visibility = Visibility.Visible;
            }
            else if (type == PackagingOptionType.riteSCAN.ToString().ToLower())
            {
                spRiteScan.Visibility = Visibility.Visible;
            }
            else if (type == PackagingOptionType.DataScope.ToString().ToLower())
            {
                spDataScope.Visibility = Visibility.Visible;
            }
            else if (type == PackagingOptionType.TranSend.GetEnumDescription().ToLower())
            {
                spTranSend.Visibility = Visibility.Visible;
            }
        }
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtFileLocation.Text = fbd.SelectedPath;
                }
            }
        }

        private void btnDbPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fbd = new Microsoft.Win32.OpenFileDialog();
            if (!string.IsNullOrWhiteSpace(txtDBPath.Text))
            {
                fbd.InitialDirectory = System.IO.Path.GetDirectoryName(txtDBPath.Text);
            }

            if ((bool)fbd.ShowDialog())
            {
                txtDBPath.Text = fbd.FileName;
            }
        }

        private void btnDataScopeBrowse_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (fbd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    txtDataScopeFileLocation.Text = fbd.SelectedPath;
                }
            }
        }

        private void rdRiteScanOption_Checked(object sender, RoutedEventArgs e)
        {
            gdSQLSever.Visibility = gdSQLite.Visibility = Visibility.Collapsed;
            if ((bool)rdSQLServer.IsChecked)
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
