using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.CarrierApi.USPS;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Helpers;
using System.Media;

namespace EvlaVia.UI.Controls.Configuration.Carrier.USPS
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

        #region Event Manager
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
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
            cbxInsureShipment.IsDisplayFormulaOnly = cbxCODIf.IsDisplayFormulaOnly = cbxSignatureRequired.IsDisplayFormulaOnly =
                cbxAdultSignatureRequied.IsDisplayFormulaOnly = cbxAdultSignatureRestrictedDelivery.IsDisplayFormulaOnly = true;

            cbxInsureShipment.FormulaReturnType = cbxCODIf.FormulaReturnType = cbxSignatureRequired.FormulaReturnType = cbxAdultSignatureRequied.FormulaReturnType = cbxAdultSignatureRestrictedDelivery.FormulaReturnType = typeof(bool);
            cbxInsuranceAmount.FormulaReturnType = cbxCODAmount.FormulaReturnType = typeof(System.Decimal);
            
            cbxInsureShipment.Bind();
            cbxCODIf.Bind();
            cbxAdultSignatureRequied.Bind();
            cbxSignatureRequired.Bind();
            cbxAdultSignatureRestrictedDelivery.Bind();            
            cbxInsuranceAmount.Bind();
            cbxCODAmount.Bind();
            cbxPrintedMessage.Bind();

            cbxInsureShipment.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.DeclaredValue.InsureShipmentIf);
            cbxInsuranceAmount.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.DeclaredValue.InsuranceAmount);                        
            cbxCODIf.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.CODTerms.COD);
            cbxCODAmount.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.CODTerms.CODAmount);

            chkMultiParcel.IsChecked = Config.Carrier.USPS.SpecialService.General.MultiParcel;
            txtWindowTitle.Text = Config.Carrier.USPS.SpecialService.General.StampsWindowTitle;
            txtEndiciaWindowTitle.Text = Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle;

            cbxPrintedMessage.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.General.StampsDotComPrintedMessage);
            cbxPrintedMessage1.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.General.EndiciaPrintedMessage1);
            cbxPrintedMessage2.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.General.EndiciaPrintedMessage2);
            cbxPrintedMessage3.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.General.EndiciaPrintedMessage3);

            if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.STAMPSDotCom.ToString())
            {
                rdStampsDotCom.IsChecked = true;
            }
            else if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
            {
                rdEndicia.IsChecked = true;
            }

            cbxSignatureRequired.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.General.SignatureRequired);
            cbxAdultSignatureRequied.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.General.AdultSignatureRequired);
            cbxAdultSignatureRestrictedDelivery.SetSelectedItemFromValue(Config.Carrier.USPS.SpecialService.General.AdultSignatureRestrictedDelivery);
            chkCreateCommericalInvoice.IsChecked = Config.Carrier.USPS.International.CommercialInvoice.IsCreateCommercialInvoice;
        }

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                MessageBoxResult result = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information);
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }

            }

            if (Config.IsConfigurationAccess == false)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                bool? pwResult = passwordProtectionWindow.ShowDialog();
                if (pwResult.Value == false)
                {
                    return;
                }
            }


            SaveSettings();
        }

        private void SaveSettings()
        {
            Config.Carrier.USPS.SpecialService.DeclaredValue.InsureShipmentIf = cbxInsureShipment.GetValueFromSelectedHierarchy();
            Config.Carrier.USPS.SpecialService.DeclaredValue.InsuranceAmount = cbxInsuranceAmount.GetValueFromSelectedHierarchy();            
            Config.Carrier.USPS.SpecialService.CODTerms.COD = cbxCODIf.GetValueFromSelectedHierarchy();
            Config.Carrier.USPS.SpecialService.CODTerms.CODAmount = cbxCODAmount.GetValueFromSelectedHierarchy();
            Config.Carrier.USPS.SpecialService.General.MultiParcel = chkMultiParcel.IsChecked.Value;

            if (rdStampsDotCom.IsChecked.Value)
            {
                Config.Carrier.USPS.SpecialService.General.CarrierApp = Carriers.STAMPSDotCom.ToString();

                Config.Carrier.USPS.SpecialService.General.StampsWindowTitle = txtWindowTitle.Text;
                Config.Carrier.USPS.SpecialService.General.StampsDotComPrintedMessage = cbxPrintedMessage.GetValueFromSelectedHierarchy();
            }
            else if (rdEndicia.IsChecked.Value)
            {
                Config.Carrier.USPS.SpecialService.General.CarrierApp = Carriers.Endicia.ToString();

                Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle = txtEndiciaWindowTitle.Text;
                Config.Carrier.USPS.SpecialService.General.EndiciaPrintedMessage1 = cbxPrintedMessage1.GetValueFromSelectedHierarchy();
                Config.Carrier.USPS.SpecialService.General.EndiciaPrintedMessage2 = cbxPrintedMessage2.GetValueFromSelectedHierarchy();
                Config.Carrier.USPS.SpecialService.General.EndiciaPrintedMessage3 = cbxPrintedMessage3.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.USPS.SpecialService.General.SignatureRequired = cbxSignatureRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.USPS.SpecialService.General.AdultSignatureRequired = cbxAdultSignatureRequied.GetValueFromSelectedHierarchy();
            Config.Carrier.USPS.SpecialService.General.AdultSignatureRestrictedDelivery = cbxAdultSignatureRestrictedDelivery.GetValueFromSelectedHierarchy();
            Config.Carrier.USPS.International.CommercialInvoice.IsCreateCommercialInvoice = chkCreateCommericalInvoice.IsChecked.Value;
            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        } 
        #endregion

        #region Helper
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
            var tbx = sender as System.Windows.Controls.TextBox;
            return tbx.Text.Remove(tbx.SelectionStart, tbx.SelectionLength).Insert(tbx.CaretIndex, input);
        }

       
        private void rdCarrierApp_Checked(object sender, RoutedEventArgs e)
        {
            gridStampsWindowTitle.Visibility = gridEndiciaWindowTitle.Visibility = gridStampsPrintedMessage.Visibility = spEndiciaPrintedMessage.Visibility = Visibility.Collapsed;
            if (rdEndicia.IsChecked.Value)
            {
                gridEndiciaWindowTitle.Visibility = spEndiciaPrintedMessage.Visibility = Visibility.Visible;
            }
            else
            {
                gridStampsWindowTitle.Visibility = gridStampsPrintedMessage.Visibility = Visibility.Visible;
            }
        }

        #endregion
    }
}
