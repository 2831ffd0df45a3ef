using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using System.Media;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;

namespace EvlaVia.UI.Controls.Configuration.Carrier.SwanLeap
{
    /// <summary>
    /// Interaction logic for SpecialServicesControl.xaml
    /// </summary>
    public partial class SpecialServicesControl : UserControl
    {
        private Image img = new Image();
        public SpecialServicesControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentwindow = Window.GetWindow(this);
            Label lblPageTitle = parentwindow.FindName("lblPageTitle") as Label;
            img = parentwindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += new MouseButtonEventHandler(SpecialServices_SaveClick);
            lblPageTitle.Content = "Special Services";
            this.LoadSettings();
        }

        private void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult msboxResult = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (msboxResult != MessageBoxResult.Yes)
                    return;
            }
            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow win = new PasswordProtectionWindow("CustomerCofig");
                if (!(bool)win.ShowDialog())
                    return;
            }
            this.SaveSettings();

        }

        #region "Methods"

        private void SaveSettings()
        {
            Config.Carrier.SwanLeapLTL.SpecialService.FreightPaymentTerms.BillRecipientIf = cbxBillRecipient.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.FreightPaymentTerms.Bill3rdPartyIf = cbxBill3rdParty.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.FreightPaymentTerms.BillConsigneeIf = cbxBillConsignee.GetValueFromSelectedHierarchy();

            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.AppointmentRequiredIf = cbxAppointmentRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.SortSegregateIf = cbxSortSegregate.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.InsideDeliveryIf = cbxInsideDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.NotifyConsigneeIf = cbxNotifyConsignee.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.AddresssType = cbxAddressType.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.PalletJackRequiredIf = cbxPalletJackRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.LiftgateDeliveryIf = cbxLiftgateDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.NYCMetroIf = cbxNYCMetro.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("Special Services has been successfully saved.");
        }

        private void LoadSettings()
        {
            cbxBillRecipient.IsDisplayFormulaOnly = cbxBill3rdParty.IsDisplayFormulaOnly = cbxBillConsignee.IsDisplayFormulaOnly = cbxAppointmentRequired.IsDisplayFormulaOnly = cbxSortSegregate.IsDisplayFormulaOnly = cbxInsideDelivery.IsDisplayFormulaOnly = cbxNotifyConsignee.IsDisplayFormulaOnly = true;
            cbxPalletJackRequired.IsDisplayFormulaOnly = cbxLiftgateDelivery.IsDisplayFormulaOnly = cbxNYCMetro.IsDisplayFormulaOnly = cbxAddressType.IsDisplayFormulaOnly = true;

            cbxBillRecipient.FormulaReturnType = cbxBill3rdParty.FormulaReturnType = cbxBillConsignee.FormulaReturnType = cbxAppointmentRequired.FormulaReturnType = cbxSortSegregate.FormulaReturnType = cbxInsideDelivery.FormulaReturnType = cbxNotifyConsignee.FormulaReturnType = typeof(bool);
            cbxPalletJackRequired.FormulaReturnType = cbxLiftgateDelivery.FormulaReturnType = cbxNYCMetro.FormulaReturnType = typeof(bool);

            List<string> lstStaticValues = new List<string>();
            lstStaticValues.Add("Commercial");
            lstStaticValues.Add("Residential");
            lstStaticValues.Add("School");
            lstStaticValues.Add("Prison");
            lstStaticValues.Add("Military");
            lstStaticValues.Add("Construction Site");
            lstStaticValues.Add("Tradeshow");
            lstStaticValues.Add("Government");
            lstStaticValues.Add("Mine");
            lstStaticValues.Add("Storage");
            lstStaticValues.Add("Other");
            lstStaticValues.Add("Church");
            cbxAddressType.StaticValuesList = lstStaticValues;

            cbxBillRecipient.Bind();
            cbxBill3rdParty.Bind();
            cbxBillConsignee.Bind();
            cbxAppointmentRequired.Bind();
            cbxSortSegregate.Bind();
            cbxInsideDelivery.Bind();
            cbxNotifyConsignee.Bind();
            cbxPalletJackRequired.Bind();
            cbxLiftgateDelivery.Bind();
            cbxNYCMetro.Bind();
            cbxAddressType.Bind();

            cbxBillRecipient.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.FreightPaymentTerms.BillRecipientIf);
            cbxBill3rdParty.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.FreightPaymentTerms.Bill3rdPartyIf);
            cbxBillConsignee.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.FreightPaymentTerms.BillConsigneeIf);

            cbxAppointmentRequired.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.AppointmentRequiredIf);
            cbxSortSegregate.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.SortSegregateIf);
            cbxInsideDelivery.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.InsideDeliveryIf);
            cbxNotifyConsignee.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials1.NotifyConsigneeIf);
            cbxAddressType.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.AddresssType);
            cbxPalletJackRequired.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.PalletJackRequiredIf);
            cbxLiftgateDelivery.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.LiftgateDeliveryIf);
            cbxNYCMetro.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.SpecialService.DeliveryAccessorials2.NYCMetroIf);
        }

        #endregion
        #region "Events"

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(string)))
            {
                String text = (string)e.DataObject.GetData(typeof(string));
                String result = GetText(sender, text);
                if (!Utils.IsValidInput(result))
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

        private void AlternateInsurer_TreeviewClicked(object sender, RoutedEventArgs e)
        {
        }

        private void UserControl_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            img.MouseDown -= new MouseButtonEventHandler(SpecialServices_SaveClick);
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);

            if (!e.Handled)
            {
                string result = GetText(sender, e.Text);
                if (!Utils.IsValidInput(result))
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

        public String GetText(object sender, string input)
        {
            TextBox textbox = sender as TextBox;
            return textbox.Text.Remove(textbox.SelectionStart, textbox.SelectionLength).Insert(textbox.CaretIndex, input);
        }

        #endregion
    }
}
