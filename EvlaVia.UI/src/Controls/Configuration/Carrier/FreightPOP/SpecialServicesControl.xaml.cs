namespace EvlaVia.UI.Controls.Configuration.Carrier.FreightPOP
{
    using System;
    using System.Windows.Controls;
    using System.Windows;
    using EvlaVia.UI.Windows;
    using System.Windows.Input;
    using EvlaVia.Configuration;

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
            Label lblTitle = win.FindName("lblPageTitle") as Label;
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += SpecialServices_SaveClick;
            lblTitle.Content = "Special Services";
            LoadSettings();
        }

        private void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != Common.Enums.ConfigMode.PC.ToString())
            {
                var result = WPF.UserControls.Prompts.EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pwProtection = new PasswordProtectionWindow("CustomerCofig");
                if (!pwProtection.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
        }


        private void SaveSettings()
        {
            Config.Carrier.FreightPop.SpecialService.FreightPaymentTerms.BillRecipientIf = cbxBillRecipient.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.FreightPaymentTerms.Bill3rdPartyIf = cbxBill3rdParty.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.FreightPaymentTerms.BillConsigneeIf = cbxBillConsignee.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.ResidentialDeliveryIf = cbxResidentialDeliveryIf.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.InsideDeliveryIf = cbxInsideDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.LiftgateDeliveryIf = cbxLiftgateDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.LimitedAccessDeliveryIf = cbxLimitedAccessDeliveryIf.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.AppointmentRequiredIf = cbxAppointmentRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.SortSegregateIf = cbxSortSegregate.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.ExhibitionSitesDeliveryIf = cbxExhibitionDeliveryIf.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.FreezableIf = cbxFreezableIf.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference1 = cbxReference1.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference2 = cbxReference2.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference3 = cbxReference3.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference4 = cbxReference4.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference5 = cbxReference5.GetValueFromSelectedHierarchy();
            Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference6 = cbxReference6.GetValueFromSelectedHierarchy();

            WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Special Services has been successfully saved.");
        }

        private void LoadSettings()
        {
            cbxBillRecipient.IsDisplayFormulaOnly = cbxBill3rdParty.IsDisplayFormulaOnly = cbxBillConsignee.IsDisplayFormulaOnly = cbxAppointmentRequired.
                IsDisplayFormulaOnly = cbxSortSegregate.IsDisplayFormulaOnly = cbxExhibitionDeliveryIf.IsDisplayFormulaOnly = cbxFreezableIf.IsDisplayFormulaOnly = cbxResidentialDeliveryIf.
                IsDisplayFormulaOnly = cbxLiftgateDelivery.IsDisplayFormulaOnly = cbxInsideDelivery.IsDisplayFormulaOnly = cbxLimitedAccessDeliveryIf.IsDisplayFormulaOnly = true;

            cbxBillRecipient.FormulaReturnType = cbxBill3rdParty.FormulaReturnType = cbxBillConsignee.FormulaReturnType = cbxAppointmentRequired.FormulaReturnType =
                cbxSortSegregate.FormulaReturnType = cbxExhibitionDeliveryIf.FormulaReturnType = cbxFreezableIf.FormulaReturnType = cbxResidentialDeliveryIf.FormulaReturnType =
                cbxLiftgateDelivery.FormulaReturnType = cbxInsideDelivery.FormulaReturnType = cbxLimitedAccessDeliveryIf.FormulaReturnType = typeof(Boolean);

            cbxBillRecipient.Bind();
            cbxBill3rdParty.Bind();
            cbxBillConsignee.Bind();
            cbxAppointmentRequired.Bind();
            cbxSortSegregate.Bind();
            cbxExhibitionDeliveryIf.Bind();
            cbxFreezableIf.Bind();
            cbxResidentialDeliveryIf.Bind();
            cbxLiftgateDelivery.Bind();
            cbxInsideDelivery.Bind();
            cbxLimitedAccessDeliveryIf.Bind();

            cbxBillRecipient.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.FreightPaymentTerms.BillRecipientIf);
            cbxBill3rdParty.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.FreightPaymentTerms.Bill3rdPartyIf);
            cbxBillConsignee.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.FreightPaymentTerms.BillConsigneeIf);
            cbxResidentialDeliveryIf.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.ResidentialDeliveryIf);
            cbxInsideDelivery.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.InsideDeliveryIf);
            cbxLiftgateDelivery.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.LiftgateDeliveryIf);
            cbxLimitedAccessDeliveryIf.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.LimitedAccessDeliveryIf);
            cbxAppointmentRequired.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.AppointmentRequiredIf);
            cbxSortSegregate.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.SortSegregateIf);
            cbxExhibitionDeliveryIf.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.ExhibitionSitesDeliveryIf);
            cbxFreezableIf.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.DeliveryAccessorials.FreezableIf);
            cbxReference1.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference1);
            cbxReference2.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference2);
            cbxReference3.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference3);
            cbxReference4.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference4);
            cbxReference5.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference5);
            cbxReference6.SetSelectedItemFromValue(Config.Carrier.FreightPop.SpecialService.PickUpAccessorials.Reference6);
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(String)))
            {
                String dataString = (String)e.DataObject.GetData(typeof(String));
                if (!EvlaVia.Helpers.Utils.IsValidInput(GetText(sender, dataString)))
                {
                    System.Media.SystemSounds.Beep.Play();
                    e.CancelCommand();
                }
            }
            else
            {
                System.Media.SystemSounds.Beep.Play();
                e.CancelCommand();
            }
        }

        private void AlternateInsurer_TreeviewClicked(object sender, RoutedEventArgs e)
        {

        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= SpecialServices_SaveClick;
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !EvlaVia.Helpers.Utils.IsTextAllowed(e.Text);
            if (!e.Handled && !EvlaVia.Helpers.Utils.IsValidInput(GetText(sender, e.Text)))
            {
                System.Media.SystemSounds.Beep.Play();
                e.Handled = true;
            }
        }

        private void txtAlternateInsuranceFee_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                System.Media.SystemSounds.Beep.Play();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Get the text of textbox after input.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="input"></param>
        /// <returns>the resulting string</returns>
        public String GetText(object sender, String input)
        {
            TextBox tbox = sender as TextBox;
            return tbox.Text.Remove(tbox.SelectionStart, tbox.SelectionLength)
                .Insert(tbox.CaretIndex, input);
        }
    }
}
