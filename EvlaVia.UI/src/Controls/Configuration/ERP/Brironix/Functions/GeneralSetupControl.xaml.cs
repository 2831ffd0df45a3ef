using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix.Functions
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        Image img = new Image();
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window MainWindow = Window.GetWindow(this);
            var lblTitle = MainWindow.FindName("lblPageTitle") as Label;
            img = MainWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblTitle.Content = $"General Setup";

            LoadSettings();
        }

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SaveSettings();
        }

        private void LoadSettings()
        {
            cbDropShipIf.IsDisplayFormulaOnly = cbShipCodeOverride.IsNotDisplayEvlaVia = true;
            cbDropShipIf.FormulaReturnType = typeof(bool);
            cbDropShipIf.Bind();
            cbShipCodeOverride.Bind();

            cbContact.IsNotDisplayEvlaVia = cbCompany.IsNotDisplayEvlaVia = cbAddress1.IsNotDisplayEvlaVia = cbAddress2.IsNotDisplayEvlaVia = cbCountry.IsNotDisplayEvlaVia
                = cbCity.IsNotDisplayEvlaVia = cbState.IsNotDisplayEvlaVia = cbPhoneExt.IsNotDisplayEvlaVia = cbPostalCode.IsNotDisplayEvlaVia = true;
            cbBTPCompany.IsNotDisplayEvlaVia = cbBTPAddress1.IsNotDisplayEvlaVia = cbBTPAddress2.IsNotDisplayEvlaVia 
                = cbBTPCity.IsNotDisplayEvlaVia = cbBTPState.IsNotDisplayEvlaVia = cbBTPPostalCode.IsNotDisplayEvlaVia = cbBTPCountry.IsNotDisplayEvlaVia = true;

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
            cbBTPPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt);
            cbBTPFax.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax);

            cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
            cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
            cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);
            chkAllowShipOrderCompleteOverride.IsChecked = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride;
        }

        private void SaveSettings()
        {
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
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax = cbBTPFax.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = cbShipCodeOverride.GetValueFromSelectedHierarchy();
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride = chkAllowShipOrderCompleteOverride.IsChecked.Value;

            EvlaViaMessageBox.Show($"General Setup has been sucessfully saved.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }
    }
}
