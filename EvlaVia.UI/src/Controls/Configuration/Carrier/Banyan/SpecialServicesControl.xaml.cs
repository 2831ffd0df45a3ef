using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Helpers.AdoDotNet;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Data;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.Banyan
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
            Window windowOwner = Window.GetWindow(this);
            Label lblPageTitle = windowOwner.FindName("lblPageTitle") as Label;
            img = windowOwner.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += SpecialServices_SaveClick;
            lblPageTitle.Content = "Special Services";
            LoadSettings();
        }

        private void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWinodw = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWinodw.ShowDialog().Value)
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void SaveSettings()
        {
            if (chkEnableSalesOrderQuotation.IsChecked.Value)
            {
                SqlClientHelper sqlClientHelper = new SqlClientHelper(Config.ERP.Syspro.GetADONetConnectionString());
                bool replaceExisitingEvlaViaQuote = sqlClientHelper.IsColumnExists("CusSorMaster+", "BanyanLoadId");
                if (!replaceExisitingEvlaViaQuote)
                {
                    EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("The table [CusSorMaster+] should contains BanyanLoadId field.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
            }

            Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.BillRecipientIf = cbxBillRecipient.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.Bill3rdPartyIf = cbxBill3rdParty.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.BillConsigneeIf = cbxBillConsignee.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.ContactEmail = cbxContactEmail.GetValueFromSelectedHierarchy();

            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.AppointmentRequiredIf = cbxAppointmentRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.SortSegregateIf= cbxSortSegregate.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.InsideDeliveryIf = cbxInsideDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.TradeShowDeliveryIf = cbxTradeShowDelivery.GetValueFromSelectedHierarchy();

            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.ResidentialDeliveryIf = cbxResidentialDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.PalletJackRequiredIf = cbxPalletJackRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.LiftgateDeliveryIf = cbxLiftgateDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.NYCMetroIf = cbxNYCMetro.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.DeliveryAccessorials3.LimitedAccessType= cbxLimitedAccessType.GetValueFromSelectedHierarchy();
            Config.Carrier.Banyan.SpecialService.IsEnableSalesOrderQuotation = chkEnableSalesOrderQuotation.IsChecked.Value;

            EvlaVia.WPF.UserControls.Prompts.EvlaViaMessageBox.Show("Special Services has been successfully saved.");
        }

        private void LoadSettings()
        {
            if (Config.License.ERPName != ERPName.SYSPRO.ToString())
            {
                gridEnableSalesOrderQuotation.Visibility = Visibility.Collapsed;
            }

            cbxBillRecipient.IsDisplayFormulaOnly =
            cbxBill3rdParty.IsDisplayFormulaOnly = 
            cbxBillConsignee.IsDisplayFormulaOnly =
            cbxAppointmentRequired.IsDisplayFormulaOnly =
            cbxSortSegregate.IsDisplayFormulaOnly =
            cbxInsideDelivery.IsDisplayFormulaOnly =
            cbxTradeShowDelivery.IsDisplayFormulaOnly =
            cbxResidentialDelivery.IsDisplayFormulaOnly =
            cbxPalletJackRequired.IsDisplayFormulaOnly =
            cbxLiftgateDelivery.IsDisplayFormulaOnly =
            cbxNYCMetro.IsDisplayFormulaOnly = true;


            cbxBillRecipient.FormulaReturnType =
            cbxBill3rdParty.FormulaReturnType =
            cbxBillConsignee.FormulaReturnType =
            cbxAppointmentRequired.FormulaReturnType =
            cbxSortSegregate.FormulaReturnType =
            cbxInsideDelivery.FormulaReturnType =
            cbxTradeShowDelivery.FormulaReturnType =
            cbxResidentialDelivery.FormulaReturnType =
            cbxPalletJackRequired.FormulaReturnType =
            cbxLiftgateDelivery.FormulaReturnType =
            cbxNYCMetro.FormulaReturnType = typeof(bool);

            cbxBillRecipient.Bind();
            cbxBill3rdParty.Bind();
            cbxBillConsignee.Bind();
            cbxAppointmentRequired.Bind();
            cbxSortSegregate.Bind();
            cbxInsideDelivery.Bind();
            cbxTradeShowDelivery.Bind();
            cbxResidentialDelivery.Bind();
            cbxPalletJackRequired.Bind();
            cbxLiftgateDelivery.Bind();
            cbxNYCMetro.Bind();

            cbxBillRecipient.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.BillRecipientIf);
            cbxBill3rdParty.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.Bill3rdPartyIf);
            cbxBillConsignee.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.BillConsigneeIf);
            cbxContactEmail.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.FreightPaymentTerms.ContactEmail);

            cbxAppointmentRequired.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.AppointmentRequiredIf);
            cbxSortSegregate.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.SortSegregateIf);
            cbxInsideDelivery.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.InsideDeliveryIf);
            cbxTradeShowDelivery.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials1.TradeShowDeliveryIf);

            cbxResidentialDelivery.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.ResidentialDeliveryIf);
            cbxPalletJackRequired.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.PalletJackRequiredIf);
            cbxLiftgateDelivery.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.LiftgateDeliveryIf);
            cbxNYCMetro.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials2.NYCMetroIf);
            cbxLimitedAccessType.SetSelectedItemFromValue(Config.Carrier.Banyan.SpecialService.DeliveryAccessorials3.LimitedAccessType);

            chkEnableSalesOrderQuotation.IsChecked = Config.Carrier.Banyan.SpecialService.IsEnableSalesOrderQuotation;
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

        private void AlternateInsurer_TreeviewClicked(object sender, RoutedEventArgs e)
        {

        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= SpecialServices_SaveClick;
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);

            if (!e.Handled)
                if (!Utils.IsValidInput(GetText(sender, e.Text)))
                {
                    SystemSounds.Beep.Play();
                    e.Handled = true;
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

        public string GetText(Object sender, string input)
        {
            var txt = sender as TextBox;
            return txt.Text.Remove(txt.SelectionStart, txt.SelectionLength).Insert(txt.CaretIndex, input);
        }

        private void chkEnableSalesOrderQuotation_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
