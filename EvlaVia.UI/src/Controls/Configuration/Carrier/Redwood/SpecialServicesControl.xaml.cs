using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;
using EvlaVia.Common.Enums;
using System.Media;
using System.Windows.Controls.Primitives;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
namespace EvlaVia.UI.Controls.Configuration.Carrier.Redwood
{
    public partial class SpecialServicesControl : UserControl
    {
        private Image img = new Image();
        public SpecialServicesControl()
        {
            InitializeComponent();
        }
        #region Control Event
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            Label lb = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += SpecialServices_SaveClick;
            lb.Content = "Special Services";
            LoadSettings();
        }
        private void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.Company.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow _Ppt = new PasswordProtectionWindow("CustomerCofig");
                if (!(bool)_Ppt.ShowDialog())
                    return;
            }
            SaveSettings();
        }
        private void SaveSettings()
        {
            Config.Carrier.Redwood.SpecialService.FreightPaymentTerms.BillRecipientIf = cbxBillRecipient.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.FreightPaymentTerms.Bill3rdPartyIf = cbxBill3rdParty.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.FreightPaymentTerms.BillConsigneeIf = cbxBillConsignee.GetValueFromSelectedHierarchy();

            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.ResidentialDeliveryIf = cbxResidentialDeliveryIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.InsideDeliveryIf = cbxInsideDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.LiftgateDeliveryIf = cbxLiftgateDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.LimitedAccessDeliveryIf = cbxLimitedAccessDeliveryIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.AppointmentRequiredIf = cbxAppointmentRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.SortSegregateIf = cbxSortSegregate.GetValueFromSelectedHierarchy();     
            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.ExhibitionSitesDeliveryIf = cbxExhibitionDeliveryIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.FreezableIf = cbxFreezableIf.GetValueFromSelectedHierarchy();  
       
            Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference1 = cbxReference1.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference2 = cbxReference2.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference3 = cbxReference3.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference4 = cbxReference4.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference5 = cbxReference5.GetValueFromSelectedHierarchy();
            Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference6 = cbxReference6.GetValueFromSelectedHierarchy();
            EvlaViaMessageBox.Show("Special Services has been successfully saved.");
        }
        private void LoadSettings()
        {
            cbxBillRecipient.IsDisplayFormulaOnly = cbxBill3rdParty.IsDisplayFormulaOnly = cbxBillConsignee.IsDisplayFormulaOnly = cbxAppointmentRequired.IsDisplayFormulaOnly 
                = cbxSortSegregate.IsDisplayFormulaOnly = cbxExhibitionDeliveryIf.IsDisplayFormulaOnly = cbxFreezableIf.IsDisplayFormulaOnly
                = cbxResidentialDeliveryIf.IsDisplayFormulaOnly = cbxLiftgateDelivery.IsDisplayFormulaOnly = cbxInsideDelivery.IsDisplayFormulaOnly = cbxLimitedAccessDeliveryIf.IsDisplayFormulaOnly = true;

            cbxBillRecipient.FormulaReturnType = cbxBill3rdParty.FormulaReturnType = cbxBillConsignee.FormulaReturnType
                = cbxAppointmentRequired.FormulaReturnType = cbxSortSegregate.FormulaReturnType = cbxExhibitionDeliveryIf.FormulaReturnType = cbxFreezableIf.FormulaReturnType = cbxResidentialDeliveryIf.FormulaReturnType = cbxLiftgateDelivery.FormulaReturnType = cbxInsideDelivery.FormulaReturnType = cbxLimitedAccessDeliveryIf.FormulaReturnType = typeof(bool);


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

            cbxBillRecipient.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.FreightPaymentTerms.BillRecipientIf);
            cbxBill3rdParty.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.FreightPaymentTerms.Bill3rdPartyIf);
            cbxBillConsignee.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.FreightPaymentTerms.BillConsigneeIf);

            cbxResidentialDeliveryIf.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.ResidentialDeliveryIf);
            cbxInsideDelivery.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.InsideDeliveryIf);
            cbxLiftgateDelivery.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.LiftgateDeliveryIf);
            cbxLimitedAccessDeliveryIf.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.LimitedAccessDeliveryIf);
            cbxAppointmentRequired.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.AppointmentRequiredIf);
            cbxSortSegregate.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.SortSegregateIf);
            cbxExhibitionDeliveryIf.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.ExhibitionSitesDeliveryIf);
            cbxFreezableIf.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.DeliveryAccessorials.FreezableIf);

            cbxReference1.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference1);
            cbxReference2.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference2);
            cbxReference3.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference3);
            cbxReference4.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference4);
            cbxReference5.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference5);
            cbxReference6.SetSelectedItemFromValue(Config.Carrier.Redwood.SpecialService.PickUpAccessorials.Reference6);
        }
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (e.DataObject.GetDataPresent(typeof(System.String)))
            {
                string text = (string)e.DataObject.GetData(typeof(System.String));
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
        private void AlternateInsurer_TreeviewClicked(object sender, RoutedEventArgs e)
        {

        }
        #endregion
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= SpecialServices_SaveClick;
        }
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
            if (!e.Handled)
            {
                if (!EvlaVia.Helpers.Utils.IsValidInput(GetText(sender, e.Text)))
                {
                    SystemSounds.Beep.Play();
                    e.Handled = true;
                }
            }
                
        }

        private void txtAlternateInsuranceFee_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Space)
            {
                SystemSounds.Beep.Play();
                e.Handled = true;
            }
                
        }

        public string GetText(object sender, string input)
        {
            var textBox = sender as TextBox;
            // Get the text that has been set in the text box, remove the selected text and put the new text in
            // the right position, without displaying it
            return textBox.Text.Remove(textBox.SelectionStart, textBox.SelectionLength).Insert(textBox.CaretIndex, input);
        }
    }
}
