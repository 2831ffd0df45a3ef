using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Forms = System.Windows.Forms;

namespace EvlaVia.UI.Controls.Configuration.ERP.SytelineCloud
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        private Image img = new Image();
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Load Page Title from the main toolbar
            Window parentWindow = Window.GetWindow(this);
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = "General Setup";

            LoadSettings();
        }

        private void LoadSettings()
        {
            #region [set isNotDisplayEvlaVia for combobox control]
            cbContact.IsNotDisplayEvlaVia = cbCompany.IsNotDisplayEvlaVia = cbAddress1.IsNotDisplayEvlaVia = cbAddress2.IsNotDisplayEvlaVia = cbCountry.IsNotDisplayEvlaVia = cbCity.IsNotDisplayEvlaVia = cbState.IsNotDisplayEvlaVia = cbPhoneExt.IsNotDisplayEvlaVia = cbPostalCode.IsNotDisplayEvlaVia = true;
            cbBTPCompany.IsNotDisplayEvlaVia = cbBTPAddress1.IsNotDisplayEvlaVia = cbBTPAddress2.IsNotDisplayEvlaVia = cbBTPCity.IsNotDisplayEvlaVia = cbBTPState.IsNotDisplayEvlaVia = cbBTPPostalCode.IsNotDisplayEvlaVia = true;

            #endregion

            #region [bind for combobox control]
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
            #endregion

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

            string packagingType = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType;

            rdSQLite.IsChecked = true;

            if (packagingType == PackagingOptionType.EvlaViaPack.ToString())
            {
                cmbPackingType.Text = EnumHelper.GetEnumDescription(PackagingOptionType.EvlaViaPack);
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
            string packagingType = cmbPackingType.Text.ToLower();
            bool noPackagingType = packagingType == string.Empty;
            bool evlaViaPack = packagingType == EnumHelper.GetEnumDescription(PackagingOptionType.EvlaViaPack).ToString().ToLower();


            #region[Save Shipto Information]

            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact = cbContact.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company = cbCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1 = cbAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2 = cbAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country = cbCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.City = cbCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.State = cbState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt = cbPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode = cbPostalCode.GetValueFromSelectedHierarchy();

            #endregion



            #region[Save BTP information]



            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company = cbBTPCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1 = cbBTPAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2 = cbBTPAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City = cbBTPCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State = cbBTPState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode = cbBTPPostalCode.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax = cbBTPFax.GetValueFromSelectedHierarchy();


            #endregion

            if (noPackagingType)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = string.Empty;
            }
            else if (evlaViaPack)
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = PackagingOptionType.EvlaViaPack.ToString();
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
            else if (Enum.TryParse(cmbPackingType.Text, true, out PackagingOptionType otherPackType))
            {
                Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType = otherPackType.ToString();
            }

            EvlaViaMessageBox.Show("General Setup has been sucessfully saved.");
        }


        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.Site.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " +
                    Config.License.CustomerPC.ConfigMode + " Mode within this " +
                    Config.License.CustomerPC.ConfigMode + "." +
                    Environment.NewLine +
                    Environment.NewLine +
                    "Do you want to continue?", "Confirm Changes",
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pw = new PasswordProtectionWindow("CustomerCofig");
                if (!pw.ShowDialog().Value)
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
            string packingType = "";
            if (cmbPackingType.SelectedValue != null)
            {
                packingType = (cmbPackingType.SelectedValue as ComboBoxItem).Content.ToString().ToLower();
            }

            spCadacus.Visibility = spRiteScan.Visibility = spDataScope.Visibility = spTranSend.Visibility = Visibility.Collapsed;
            if (packingType == PackagingOptionType.Cadacus.ToString().ToLower())
            {
                spCadacus.Visibility = Visibility.Visible;
            }
            else if (packingType == PackagingOptionType.riteSCAN.ToString().ToLower())
            {
                spRiteScan.Visibility = Visibility.Visible;
            }
            else if (packingType == PackagingOptionType.DataScope.ToString().ToLower())
            {
                spDataScope.Visibility = Visibility.Visible;
            }
            else if (packingType == EnumHelper.GetEnumDescription(PackagingOptionType.EvlaViaPack).ToLower())
            {
                spTranSend.Visibility = Visibility.Visible;
            }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            Forms.FolderBrowserDialog dlg = new Forms.FolderBrowserDialog();
            if (dlg.ShowDialog() == Forms.DialogResult.OK)
            {
                this.txtFileLocation.Text = dlg.SelectedPath;
            }
        }

        private void btnDbPathBrowse_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog openFileDlg = new Microsoft.Win32.OpenFileDialog();
            if (!string.IsNullOrWhiteSpace(txtDBPath.Text))
            {
                openFileDlg.InitialDirectory = Path.GetDirectoryName(txtDBPath.Text);
            }
            if (openFileDlg.ShowDialog().GetValueOrDefault())
            {
                this.txtDBPath.Text = openFileDlg.FileName;
            }
        }

        private void btnDataScopeBrowse_Click(object sender, RoutedEventArgs e)
        {
            Forms.FolderBrowserDialog dlg = new Forms.FolderBrowserDialog();
            if (dlg.ShowDialog() == Forms.DialogResult.OK)
            {
                this.txtDataScopeFileLocation.Text = dlg.SelectedPath;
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
