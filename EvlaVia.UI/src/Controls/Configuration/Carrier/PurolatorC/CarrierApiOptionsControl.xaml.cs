using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;


using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;

using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Carrier.PurolatorC
{
    /// <summary>
    /// Interaction logic for CarrierApiOptionsControl.xaml
    /// </summary>
    public partial class CarrierApiOptionsControl : System.Windows.Controls.UserControl
    {
        private Image img = new Image();
        private AdornedControl loadingControl = new AdornedControl();
        public CarrierApiOptionsControl()
        {
            InitializeComponent();
        }

        #region --> General

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = System.Windows.Window.GetWindow(this);

            if (window == null) return;

            System.Windows.Controls.Label lblPageTitle = window.FindName("lblPageTitle") as System.Windows.Controls.Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;

            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;

            lblPageTitle.Content = "Carrier API Configuration";
            LoadSettings();
            chkEnablePurolator_Checked(null, null);
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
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
            EvlaViaMessageBox.Show("Carrier API Options has saved successfully.");
        }

        private void LoadSettings()
        {
            txtPurolatorApiAccessKey.Text = Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey;
            txtPurolatorUserToken.Text = Config.SystemSetup.CarrierOptions.PurolatorC.UserToken;
            txtPurolatorPassword.Password = Config.SystemSetup.CarrierOptions.PurolatorC.Password;

            if (Config.SystemSetup.CarrierOptions.PurolatorC.Mode == EvlaVia.Common.Enums.ApiMode.Demo.ToString())
            {
                rdPurolatorDemo.IsChecked = true;
            }
            else if (Config.SystemSetup.CarrierOptions.PurolatorC.Mode == EvlaVia.Common.Enums.ApiMode.Live.ToString())
            {
                rdPurolatorLive.IsChecked = true;
            }

            chkEnablePurolator.IsChecked = Config.SystemSetup.CarrierOptions.PurolatorC.IsEnabled;
        }

        private void SaveSettings()
        {
            Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey = txtPurolatorApiAccessKey.Text;
            Config.SystemSetup.CarrierOptions.PurolatorC.UserToken = txtPurolatorUserToken.Text;
            Config.SystemSetup.CarrierOptions.PurolatorC.Password = txtPurolatorPassword.Password;           

            if (rdPurolatorDemo.IsChecked.Value == true)
            {
                Config.SystemSetup.CarrierOptions.PurolatorC.Mode = EvlaVia.Common.Enums.ApiMode.Demo.ToString();
            }
            else if (rdPurolatorLive.IsChecked.Value == true)
            {
                Config.SystemSetup.CarrierOptions.PurolatorC.Mode = EvlaVia.Common.Enums.ApiMode.Live.ToString();
            }                               

            Config.SystemSetup.CarrierOptions.PurolatorC.IsEnabled = chkEnablePurolator.IsChecked.Value;
            
            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled)
            {
                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled = false;
            }

            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled && !Config.SystemSetup.CarrierOptions.USPS.IsEnabled)
            {
                Config.ERP.OrderOptions.OrderProcessing.RateShop.IsEnabled = false;
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }
        #endregion
      
        #region --> Purolator Config Methods
        private void chkEnablePurolator_Checked(object sender, RoutedEventArgs e)
        {
            spPurolatorC.IsEnabled = chkEnablePurolator.IsChecked.Value;
        }



        private void imgPurolatorTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string retValue;
            var purolatorShipApi = new EvlaVia.CarrierApi.PurolatorC.V1.PurolatorShipApi(txtPurolatorApiAccessKey.Text, txtPurolatorPassword.Password, rdPurolatorLive.IsChecked.Value ? EvlaVia.CarrierApi.Common.Enums.Mode.Live : EvlaVia.CarrierApi.Common.Enums.Mode.Demo, txtPurolatorUserToken.Text, "");
            bool isValid = purolatorShipApi.ValidateCredentials(out retValue);
            EvlaViaMessageBox.Show(retValue, "PurolatorC Service Response", MessageBoxButton.OK, isValid ? MessageBoxImage.Information : MessageBoxImage.Warning);
        }

        #endregion
    
    }
}
