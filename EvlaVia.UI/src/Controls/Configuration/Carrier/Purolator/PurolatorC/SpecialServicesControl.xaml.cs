using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

using EvlaVia.UI.Windows;

using System.Windows.Forms;

using EvlaVia.WPF.UserControls.Prompts;

using EvlaVia.Configuration;

namespace EvlaVia.UI.Controls.Configuration.Carrier.Purolator.PurolatorC
{
    /// <summary>
    /// Interaction logic for SpecialServicesControl.xaml
    /// </summary>
    public partial class SpecialServicesControl : System.Windows.Controls.UserControl
    {
        Image img = new Image();
        public SpecialServicesControl()
        {
            InitializeComponent();
        }


        #region --> General

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = System.Windows.Window.GetWindow(this);

            System.Windows.Controls.Label lblPageTitle = window.FindName("lblPageTitle") as System.Windows.Controls.Label;

            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += SpecialServices_SaveClick;

            lblPageTitle.Content = "Special Services";
            LoadSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= SpecialServices_SaveClick;
        }

        private void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
        {
            //License Mode
            if (Config.License.CustomerPC.ConfigMode != EvlaVia.Common.Enums.ConfigMode.PC.ToString())
            {
                var result1 = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);

                if (result1 != MessageBoxResult.Yes)
                    return;
            }

            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                bool? result2 = passwordProtectionWindow.ShowDialog();

                if (result2 != true)
                    return;
            }

            SaveSettings();
            
        }

        private void LoadSettings()
        {
           
            cbsInsureShipmentIf.IsDisplayFormulaOnly = cbxSignatureRequiredIf.IsDisplayFormulaOnly = cbxBillCollectIf.IsDisplayFormulaOnly = cbxBillThirdPartyIf.IsDisplayFormulaOnly = cbxResidentialDelivery.IsDisplayFormulaOnly = true;
            
            cbsInsureShipmentIf.FormulaReturnType = cbxSignatureRequiredIf.FormulaReturnType = cbxBillCollectIf.FormulaReturnType = cbxBillThirdPartyIf.FormulaReturnType = cbxResidentialDelivery.FormulaReturnType = typeof(bool);

            cbxInsuranceAmt.FormulaReturnType = typeof(decimal);      
            cbsInsureShipmentIf.Bind();
            cbxSignatureRequiredIf.Bind();
            cbxBillCollectIf.Bind();
            cbxBillThirdPartyIf.Bind();
            cbxInsuranceAmt.Bind();
            cbxResidentialDelivery.Bind();

            cbsInsureShipmentIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.SpecialService.General.InsureShipmentIf);
            cbxInsuranceAmt.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.SpecialService.General.InsuranceAmount);

            cbxBillCollectIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.BillRecipientIf);
            cbxBillThirdPartyIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.Bill3rdPartyIf);
            cbxBillingAccount.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.BillingAccount);
            
            cbxSignatureRequiredIf.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.SpecialService.General.SignatureRequiredIf);
            cbxResidentialDelivery.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.SpecialService.General.ResidentialDeliveryIf);
          
        }

        private void SaveSettings()
        {
            Config.Carrier.Purolator.PurolatorC.SpecialService.General.InsureShipmentIf = cbsInsureShipmentIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.SpecialService.General.InsuranceAmount = cbxInsuranceAmt.GetValueFromSelectedHierarchy();

            Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.BillRecipientIf = cbxBillCollectIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.Bill3rdPartyIf = cbxBillThirdPartyIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.SpecialService.FreightPaymentTerms.BillingAccount = cbxBillingAccount.GetValueFromSelectedHierarchy();
            
            Config.Carrier.Purolator.PurolatorC.SpecialService.General.SignatureRequiredIf = cbxSignatureRequiredIf.GetValueFromSelectedHierarchy();
            Config.Carrier.Purolator.PurolatorC.SpecialService.General.ResidentialDeliveryIf = cbxResidentialDelivery.GetValueFromSelectedHierarchy();
           
            EvlaViaMessageBox.Show("General Setup has been saved successfully.");
        }

        #endregion

    }
}
