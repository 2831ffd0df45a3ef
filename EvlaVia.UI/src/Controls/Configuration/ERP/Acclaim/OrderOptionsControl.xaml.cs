using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Acclaim
{
    /// <summary>
    /// Interaction logic for OrderOptionsControl.xaml
    /// </summary>
    public partial class OrderOptionsControl : UserControl
    {
        Image img = new Image();
        public OrderOptionsControl()
        {
            InitializeComponent();
        }

        private void LoadSettings()
        {
            cbDropShipIf.IsDisplayFormulaOnly = true;
            cbDropShipIf.FormulaReturnType = typeof(bool);
            cbDropShipIf.Bind();

            cbShipCodeOverride.IsNotDisplayEvlaVia = true;
            cbShipCodeOverride.Bind();

            cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
            cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
            cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);

            cmbZipLengthToMatchParent.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
            chkCustomerNumberMultiShipCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode;
            chkShippingInstructionCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode;
            chkFreightPaymentTerms.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms;

            cbxDisplayArea1.SetSelectedItemFromValue(Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1DisplayArea);
            cbxTopic1.SetSelectedItemFromValue(Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1Topic);
            cbxText1.SetSelectedItemFromValue(Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1Text);

            cbxShipConfirmationIf.IsDisplayFormulaOnly = true;
            cbxShipConfirmationIf.FormulaReturnType = typeof(bool);
            cbxShipConfirmationIf.Bind();

            cbxShipConfirmationIf.SetSelectedItemFromValue(Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShipmentConfirmationIf);

            cbxShippingInstruction1.SetSelectedItemFromValue(Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShippingInstruction1);
            cbxShippingInstruction2.SetSelectedItemFromValue(Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShippingInstruction2);
        }

        private void SaveSettings()
        {
            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = cbShipCodeOverride.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParent.Text;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode = chkCustomerNumberMultiShipCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode = chkShippingInstructionCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms = chkFreightPaymentTerms.IsChecked.Value;

            Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1DisplayArea = cbxDisplayArea1.GetValueFromSelectedHierarchy();
            Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1Topic = cbxTopic1.GetValueFromSelectedHierarchy();
            Config.ERP.Acclaim.OrderOptions.OrderProcessing.NotepadProcessing.Notepad1Text = cbxText1.GetValueFromSelectedHierarchy();

            Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShipmentConfirmationIf = cbxShipConfirmationIf.GetValueFromSelectedHierarchy();
            Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShippingInstruction1 = cbxShippingInstruction1.GetValueFromSelectedHierarchy();
            Config.ERP.Acclaim.OrderOptions.OrderProcessing.PostShipmentProcessing.ShippingInstruction2 = cbxShippingInstruction2.GetValueFromSelectedHierarchy();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            Window parentWindow = Window.GetWindow(this);
            if (parentWindow == null) { return; }

            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Order Processing";

            LoadSettings();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + ".\r\n\r\nDo you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                var w = new PasswordProtectionWindow("CustomerCofig");
                if (!(bool)w.ShowDialog())
                {
                    return;
                }
            }

            SaveSettings();

            EvlaViaMessageBox.Show("Order Processing has saved successfully.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }
    }
}
