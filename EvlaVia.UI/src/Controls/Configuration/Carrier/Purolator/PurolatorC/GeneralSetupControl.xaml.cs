using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.PurolatorC.V1;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Brironix.Datasets;
using EvlaVia.Syspro.Library;
using EvlaVia.UI.Controls.Configuration.Carrier.FedEx;
using EvlaVia.UI.Controls.Configuration.Carrier.USPS;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.Purolator.PurolatorC
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        private AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();

        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = "General Setup";


            LoadSettings();

        }
        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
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

        private void LoadSettings()
        {
       
            List<string> printerNames = EvlaViaResourceHelper.GetAllResourceNames("Printer");
            cmbPrinter.ItemsSource = printerNames;
            if (!string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.LabelPrinter)) 
            {
                cmbPrinter.SelectedValue = Config.SystemSetup.CarrierOptions.PurolatorC.LabelPrinter;
            }

            cmbFormat.ItemsSource = new List<string>() { "PDF", "ZPL", "DPL" };
            if (!string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.LabelFormat))
            {
                cmbFormat.SelectedValue = Config.SystemSetup.CarrierOptions.PurolatorC.LabelFormat;
            }

            cmbManifestPrinter.ItemsSource = printerNames;
            if (!string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.ManifestPrinter))
            {
                cmbManifestPrinter.SelectedValue = Config.SystemSetup.CarrierOptions.PurolatorC.ManifestPrinter;
            }

            cmbPackageUoM.ItemsSource = new List<string>() { "KG & CM", "LB & IN" };
            if (!string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.PurolatorC.PackageUom))
            {
                cmbPackageUoM.SelectedValue = Config.SystemSetup.CarrierOptions.PurolatorC.PackageUom;
            }

            txtPurolatorApiAccessKey.Text = Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey;
            txtPurolatorUserToken.Text = Config.SystemSetup.CarrierOptions.PurolatorC.UserToken;
            txtPurolatorPassword.Password = Config.SystemSetup.CarrierOptions.PurolatorC.Password;

            chkUtilityShutdown.IsChecked = Config.SystemSetup.CarrierOptions.PurolatorC.IsUtilityShutdown;

            if (Config.SystemSetup.CarrierOptions.PurolatorC.Mode == ApiMode.Demo.ToString())
            {
                rdPurolatorDemo.IsChecked = true;
            }
            else if(Config.SystemSetup.CarrierOptions.PurolatorC.Mode == ApiMode.Live.ToString())
            {
                rdPurolatorLive.IsChecked = true;
            }

            if(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference1) 
            {
                ctrlReference1.rdbtnFixed.IsChecked = true;
                ctrlReference1.txtFixed.Text = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference1;
            }
            else
            { 
                ctrlReference1.rdbtnVariable.IsChecked = true;
                ctrlReference1.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference1);
            }

            if(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference2) 
            {
                ctrlReference2.txtFixed.Text = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference2;
                ctrlReference2.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlReference2.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference2);
                ctrlReference2.rdbtnVariable.IsChecked = true;
            }

            if (Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference3) 
            {
                ctrlReference3.txtFixed.Text = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference3;
                ctrlReference3.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlReference3.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference3);
                ctrlReference3.rdbtnVariable.IsChecked = true;
            }
            if (Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference4)
            {
                ctrlReference4.txtFixed.Text = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference4;
                ctrlReference4.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlReference4.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference4);
                ctrlReference4.rdbtnVariable.IsChecked = true;
            }
            if (Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference5)
            {
                ctrlReference5.txtFixed.Text = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference5;
                ctrlReference5.rdbtnFixed.IsChecked = true;
            }
            else
            {
                ctrlReference5.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference5);
                ctrlReference5.rdbtnVariable.IsChecked = true;
            }

            if(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedCostCenter) 
            {
                ctrlCostCenter.rdbtnFixed.IsChecked = true;
                ctrlCostCenter.txtFixed.Text = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.CostCenter;
            }
            else
            {
                ctrlCostCenter.rdbtnVariable.IsChecked = true;
                ctrlCostCenter.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.CostCenter);
            }

            if(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedNotes) 
            {
                ctrlNotes.rdbtnFixed.IsChecked = true;
                ctrlNotes.txtFixed.Text = Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Notes;
            }
            else 
            {
                ctrlNotes.rdbtnVariable.IsChecked = true;
                ctrlNotes.cmbVariable.SetSelectedItemFromValue(Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Notes);
            }
        }
        private void SaveSettings()
        {
            Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey = txtPurolatorApiAccessKey.Text;
            Config.SystemSetup.CarrierOptions.PurolatorC.UserToken = txtPurolatorUserToken.Text;
            Config.SystemSetup.CarrierOptions.PurolatorC.Password = txtPurolatorPassword.Password;

            Config.SystemSetup.CarrierOptions.PurolatorC.LabelPrinter = cmbPrinter.SelectedValue?.ToString();
            Config.SystemSetup.CarrierOptions.PurolatorC.ManifestPrinter = cmbManifestPrinter.SelectedValue?.ToString();
            Config.SystemSetup.CarrierOptions.PurolatorC.LabelFormat = cmbFormat.SelectedValue?.ToString();
            Config.SystemSetup.CarrierOptions.PurolatorC.PackageUom = cmbPackageUoM.SelectedValue?.ToString();

            Config.SystemSetup.CarrierOptions.PurolatorC.IsUtilityShutdown = chkUtilityShutdown.IsChecked.Value;

            if (rdPurolatorDemo.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.PurolatorC.Mode = ApiMode.Demo.ToString();
            }
            else if(rdPurolatorLive.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.PurolatorC.Mode = ApiMode.Live.ToString();
            }

            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled)
            {
                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled = false;
            }

            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled && !Config.SystemSetup.CarrierOptions.USPS.IsEnabled)
            {
                Config.ERP.OrderOptions.OrderProcessing.RateShop.IsEnabled = false;
            }

            Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference1 = ctrlReference1.rdbtnFixed.IsChecked.Value;
            if (ctrlReference1.rdbtnFixed.IsChecked.Value) 
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference2 = ctrlReference2.rdbtnFixed.IsChecked.Value;
            if (ctrlReference2.rdbtnFixed.IsChecked.Value) 
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference2 = ctrlReference2.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference2 = ctrlReference2.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference3 = ctrlReference3.rdbtnFixed.IsChecked.Value;
            if (ctrlReference3.rdbtnFixed.IsChecked.Value) 
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference3 = ctrlReference3.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference3 = ctrlReference3.cmbVariable.GetValueFromSelectedHierarchy();
            }
            Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference4 = ctrlReference4.rdbtnFixed.IsChecked.Value;
            if (ctrlReference4.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference4 = ctrlReference4.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference4 = ctrlReference4.cmbVariable.GetValueFromSelectedHierarchy();
            }
            Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedReference5 = ctrlReference5.rdbtnFixed.IsChecked.Value;
            if (ctrlReference5.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference5 = ctrlReference5.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Reference5 = ctrlReference5.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedCostCenter = ctrlCostCenter.rdbtnFixed.IsChecked.Value;
            if (ctrlCostCenter.rdbtnFixed.IsChecked.Value) 
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.CostCenter = ctrlCostCenter.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.CostCenter = ctrlCostCenter.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.IsFixedNotes = ctrlNotes.rdbtnFixed.IsChecked.Value;
            if (ctrlNotes.rdbtnFixed.IsChecked.Value) 
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Notes = ctrlNotes.txtFixed.Text;
            }
            else
            {
                Config.Carrier.Purolator.PurolatorC.GeneralSetup.AdditionalFields.Notes = ctrlNotes.cmbVariable.GetValueFromSelectedHierarchy();
            }

            EvlaViaMessageBox.Show("General Setup has been saved successfully.");
        }

        private void imgOutputFilePath_MouseUp(object sender, MouseButtonEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                folderDialog.ShowDialog();
            }
        }

        private void imgPurolatorTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string retValue;
            PurolatorShipApi purolatorShipApi = new PurolatorShipApi(txtPurolatorApiAccessKey.Text, txtPurolatorPassword.Password, rdPurolatorLive.IsChecked.Value ? Mode.Live : Mode.Demo, txtPurolatorUserToken.Text, "");
            if (!purolatorShipApi.ValidateCredentials(out retValue))
            {
                throw new Exception(retValue);
            }
            EvlaViaMessageBox.Show(retValue);
            return;
        }
    }
}
