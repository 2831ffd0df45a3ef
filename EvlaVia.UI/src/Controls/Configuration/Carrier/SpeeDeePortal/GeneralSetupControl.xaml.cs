using EvlaVia.CarrierApi.SpeeDeePortal;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.SpeeDeePortal
{
    public partial class GeneralSetupControl : UserControl
    {
        AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();

        public GeneralSetupControl()
        {
            InitializeComponent();

            // added textbox maxlength constraints
            ctrlReference1.SetTextBoxMaxLength(26);
            ctrlReference3.SetTextBoxMaxLength(26);

            ctrlDeliveryNotes.SetTextBoxMaxLength(500);
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            Label lblTitle = parentWindow.FindName("lblPageTitle") as Label;
            loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblTitle.Content = "General Setup";
            LoadSettings();
        }

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                string message = $"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." +
                              Environment.NewLine + Environment.NewLine + "Do you want to continue?";
                MessageBoxResult mbr = EvlaViaMessageBox.Show(message, "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (mbr != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                bool? dialogResult = passwordProtectionWindow.ShowDialog();
                if (dialogResult != true)
                    return;
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        private void LoadSettings()
        {
            List<string> windowsPrinters = EvlaViaResourceHelper.GetAllResourceNames("Printer") ?? new List<string>();
            cmbPrinter.ItemsSource = windowsPrinters;

            if (!string.IsNullOrWhiteSpace(Config.SystemSetup.CarrierOptions.SpeeDeePortal.LabelPrinter))
            {
                cmbPrinter.SelectedValue = Config.SystemSetup.CarrierOptions.SpeeDeePortal.LabelPrinter;
            }

            List<string> packageUoMs = new List<string> { "LB & IN", "KG & CM" };
            cmbPackageUoM.ItemsSource = packageUoMs;
            cmbPackageUoM.SelectedValue = Config.SystemSetup.CarrierOptions.SpeeDeePortal.PackageUom;

            chkStartWithEmptyPackageList.IsChecked = Config.SystemSetup.CarrierOptions.SpeeDeePortal.IsStartWithEmptyPackageList;

            txtUserName.Text = Config.SystemSetup.CarrierOptions.SpeeDeePortal.UserName;
            txtPassword.Password = Config.SystemSetup.CarrierOptions.SpeeDeePortal.Password;
            chkUtilityShutdown.IsChecked = Config.SystemSetup.CarrierOptions.SpeeDeePortal.IsUtilityShutdown;

            if (Config.SystemSetup.CarrierOptions.SpeeDeePortal.Mode == ApiMode.Live.ToString())
            {
                rdLive.IsChecked = true;
            }
            else
            {
                rdTest.IsChecked = true;
            }

            // load additional fields
            if (Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.IsFixedReference1)
            {
                ctrlReference1.rdbtnFixed.IsChecked = true;
                ctrlReference1.txtFixed.Text = Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference1;
            }
            else
            {
                ctrlReference1.rdbtnVariable.IsChecked = true;
                ctrlReference1.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference1);
            }

            if (Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.IsFixedReference3)
            {
                ctrlReference3.rdbtnFixed.IsChecked = true;
                ctrlReference3.txtFixed.Text = Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference3;
            }
            else
            {
                ctrlReference3.rdbtnVariable.IsChecked = true;
                ctrlReference3.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference3);
            }

            if (Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.IsFixedDeliveryNotes)
            {
                ctrlDeliveryNotes.rdbtnFixed.IsChecked = true;
                ctrlDeliveryNotes.txtFixed.Text = Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.DeliveryNotes;
            }
            else
            {
                ctrlDeliveryNotes.rdbtnVariable.IsChecked = true;
                ctrlDeliveryNotes.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.DeliveryNotes);
            }
        }

        private void SaveSettings()
        {
            // general setup
            Config.SystemSetup.CarrierOptions.SpeeDeePortal.UserName = txtUserName.Text.Trim();
            Config.SystemSetup.CarrierOptions.SpeeDeePortal.Password = txtPassword.Password;
            Config.SystemSetup.CarrierOptions.SpeeDeePortal.Mode = rdLive.IsChecked.Value ? ApiMode.Live.ToString() : ApiMode.Demo.ToString();
            Config.SystemSetup.CarrierOptions.SpeeDeePortal.IsUtilityShutdown = chkUtilityShutdown.IsChecked.Value;
            Config.SystemSetup.CarrierOptions.SpeeDeePortal.IsStartWithEmptyPackageList = chkStartWithEmptyPackageList.IsChecked.GetValueOrDefault();
            Config.SystemSetup.CarrierOptions.SpeeDeePortal.LabelPrinter = cmbPrinter.SelectedValue?.ToString();
            Config.SystemSetup.CarrierOptions.SpeeDeePortal.PackageUom = cmbPackageUoM.SelectedValue?.ToString();

            // additional fields
            Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.IsFixedReference1 = ctrlReference1.rdbtnFixed.IsChecked.Value;
            if (ctrlReference1.rdbtnFixed.IsChecked.Value)
                Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.txtFixed.Text;
            else
                Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference1 = ctrlReference1.cmbVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.IsFixedReference3 = ctrlReference3.rdbtnFixed.IsChecked.Value;
            if (ctrlReference3.rdbtnFixed.IsChecked.Value)
                Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference3 = ctrlReference3.txtFixed.Text;
            else
                Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.Reference3 = ctrlReference3.cmbVariable.GetValueFromSelectedHierarchy();

            Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.IsFixedDeliveryNotes = ctrlDeliveryNotes.rdbtnFixed.IsChecked.Value;
            if (ctrlDeliveryNotes.rdbtnFixed.IsChecked.Value)
                Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.DeliveryNotes = ctrlDeliveryNotes.txtFixed.Text;
            else
                Config.Carrier.SpeeDeePortal.GeneralSetup.AdditionalFields.DeliveryNotes = ctrlDeliveryNotes.cmbVariable.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("General Setup has been saved successfully.");
        }

        private async void imgSpeeDeePortalTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            string password = txtPassword.Password;
            var mode = rdLive.IsChecked.Value ? CarrierApi.Common.Enums.Mode.Live : CarrierApi.Common.Enums.Mode.Demo;

            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrWhiteSpace(password))
            {
                EvlaViaMessageBox.Show("Please enter the SpeeDee Portal username and password first.",
                    "SpeeDee Portal", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            bool isSuccess = false;
            string message = "";

            try
            {
                loadingControl.IsAdornerVisible = true;
                imgSpeeDeePortalTest.IsEnabled = false;

                await Task.Run(() =>
                {
                    var api = new SpeeDeePortalApi(userName, password, mode, "");
                    isSuccess = api.ValidateCredentials(out message);
                });
            }
            catch (Exception ex)
            {
                isSuccess = false;
                message = ex.Message;
                LogHelper.LogMessage($"SpeeDee Portal credential test failed: {ex}", "",
                    nameof(imgSpeeDeePortalTest_MouseDown));
            }
            finally
            {
                loadingControl.IsAdornerVisible = false;
                imgSpeeDeePortalTest.IsEnabled = true;
            }

            if (isSuccess)
                EvlaViaMessageBox.Show(message);
            else
                EvlaViaMessageBox.Show(message, "SpeeDee Portal",
                    MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
