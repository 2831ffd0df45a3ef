using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.DHL
{
    /// <summary>
    /// Interaction logic for SpecialServicesControl.xaml
    /// </summary>
    public partial class SpecialServicesControl : UserControl
    {
        Image img = new Image();
        public SpecialServicesControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(this);
            Label lblPageTitle = win.FindName("lblPageTitle") as Label;
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += SpecialServices_SaveClick;

            lblPageTitle.Content = "Special Services";

            LoadSettings();
        }
        private void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
        {
            //popup a message box 
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() && 
                EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." +
                                        System.Environment.NewLine +
                                        System.Environment.NewLine + "Do you want to continue?"
                                        , "Confirm Changes", System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Information) != System.Windows.MessageBoxResult.Yes)
                return;
            //check access 
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow win = new PasswordProtectionWindow("CustomerCofig");
                if (!win.ShowDialog().Value)
                    return;
            }
            SaveSettings();
        }
        void SaveSettings()
        {
            Config.Carrier.DHL.SpecialService.FreightPaymentTerms.BillRecipientIf = cbxBillRecipient.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.SpecialService.FreightPaymentTerms.Bill3rdPartyIf = cbxBill3rdParty.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.SpecialService.FreightPaymentTerms.BillingAccount = cbxBillingAccount.GetValueFromSelectedHierarchy();

            Config.Carrier.DHL.SpecialService.DeclaredValue.InsureShipmentIf = cbxInsureShipment.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.SpecialService.DeclaredValue.InsuranceAmount = cbxInsuranceAmount.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.SpecialService.DeclaredValue.UseAlternateInsurerIf = cbxAlternateInsurer.GetValueFromSelectedHierarchy();
            if (cbxAlternateInsurer.GetValueFromSelectedHierarchy().Trim() != string.Empty)
                Config.Carrier.DHL.SpecialService.DeclaredValue.AlternateInsuranceFee = Utils.FormatDecimal(txtAlternateInsuranceFee.Text);
            else
                Config.Carrier.DHL.SpecialService.DeclaredValue.AlternateInsuranceFee = "";

            Config.Carrier.DHL.SpecialService.General.ResidentialDeliveryIf = cbxResidentialDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.DHL.SpecialService.General.SignatureRequiredIf = cbxSignatureRequied.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("Special Services has been successfully saved.");
        }
        void LoadSettings()
        {
            DataObject.AddPastingHandler(txtAlternateInsuranceFee, OnPaste);

            cbxBillRecipient.IsDisplayFormulaOnly = cbxBill3rdParty.IsDisplayFormulaOnly = cbxInsureShipment.IsDisplayFormulaOnly =
                cbxAlternateInsurer.IsDisplayFormulaOnly = cbxResidentialDelivery.IsDisplayFormulaOnly = cbxSignatureRequied.IsDisplayFormulaOnly = true;
            cbxBillRecipient.FormulaReturnType = cbxBill3rdParty.FormulaReturnType = cbxInsureShipment.FormulaReturnType =
                cbxAlternateInsurer.FormulaReturnType = cbxResidentialDelivery.FormulaReturnType = cbxSignatureRequied.FormulaReturnType = typeof(bool);
            cbxInsuranceAmount.FormulaReturnType = typeof(decimal);
            cbxBillRecipient.Bind();
            cbxBill3rdParty.Bind();
            cbxInsureShipment.Bind();
            cbxInsuranceAmount.Bind();
            cbxAlternateInsurer.Bind();
            cbxResidentialDelivery.Bind();
            cbxSignatureRequied.Bind();

            var comboBox = (cbxAlternateInsurer.FindName("comboBox") as ComboBoxTreeView);
            comboBox.OnTreeViewClicked += AlternateInsurer_TreeviewClicked;

            cbxBillRecipient.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.FreightPaymentTerms.BillRecipientIf);
            cbxBill3rdParty.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.FreightPaymentTerms.Bill3rdPartyIf);
            cbxBillingAccount.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.FreightPaymentTerms.BillingAccount);
            cbxInsureShipment.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.DeclaredValue.InsureShipmentIf);
            cbxInsuranceAmount.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.DeclaredValue.InsuranceAmount);
            cbxAlternateInsurer.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.DeclaredValue.UseAlternateInsurerIf);
            if (!string.IsNullOrWhiteSpace(Config.Carrier.DHL.SpecialService.DeclaredValue.UseAlternateInsurerIf))
            {
                gridAlternateInsurance.Visibility = Visibility.Visible;
            }
            txtAlternateInsuranceFee.Text = Config.Carrier.DHL.SpecialService.DeclaredValue.AlternateInsuranceFee;
            cbxResidentialDelivery.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.General.ResidentialDeliveryIf);
            cbxSignatureRequied.SetSelectedItemFromValue(Config.Carrier.DHL.SpecialService.General.SignatureRequiredIf);
        }

        private void AlternateInsurer_TreeviewClicked(object sender, RoutedEventArgs e)
        {
            ComboBoxTreeView cmbTreeView = sender as ComboBoxTreeView;
            gridAlternateInsurance.Visibility = Visibility.Collapsed;

            if (cmbTreeView.SelectedItem != null &&
                (cmbTreeView.SelectedItem as SomeHierarchyViewModel).DisplayValuePath.Trim() != string.Empty)
            {
                gridAlternateInsurance.Visibility = Visibility.Visible;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= SpecialServices_SaveClick;
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String text = (String)e.DataObject.GetData(typeof(String));
                if (!Utils.IsValidInput(GetText(sender, text)))
                {
                    SystemSounds.Beep.Play();
                    e.CancelCommand();
                }
            }
            else
            {
                SystemSounds.Beep.Play();
                e.CancelCommand();
            }
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
            if (!e.Handled)
            {
                if (!Utils.IsValidInput(GetText(sender, e.Text)))
                {
                    SystemSounds.Beep.Play();
                    e.Handled = true;
                }
            }
        }

        private void txtAlternateInsuranceFee_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }
        }

        public string GetText(object sender, string input)
        {
            TextBox textBox = sender as TextBox;

            return textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength)
                .Insert(textBox.CaretIndex, input);
        }

    }
}
