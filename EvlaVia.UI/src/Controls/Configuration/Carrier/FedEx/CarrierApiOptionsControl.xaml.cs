using EvlaVia.CarrierApi.FedEx.V1;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CarrierConnectionMode = EvlaVia.CarrierApi.Common.Enums.Mode;

namespace EvlaVia.UI.Controls.Configuration.Carrier.FedEx
{
    public partial class CarrierApiOptionsControl : UserControl
    {
        #region Private Fields

        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();

        #endregion Private Fields

        #region Constructors

        public CarrierApiOptionsControl()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Event Handlers

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window == null)
                return;

            Label pageTitle = window.FindName("lblPageTitle") as Label;
            this.loadingControl = window.FindName("loadingControl") as AdornedControl;
            this.img = window.FindName("btnSave") as Image;
            this.img.Visibility = Visibility.Visible;
            this.img.MouseDown += Img_MouseDown;
            pageTitle.Content = "Carrier API Configuration";

            this.LoadSettings();
            this.chkEnableFedex_Checked(null, null);
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.IsFedexRateLimitValid())
                return;

            string configMode = Config.License.CustomerPC.ConfigMode;
            if (configMode != ConfigMode.PC.ToString()
                && EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + configMode + " Mode within this " + configMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                return;

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordWindow.ShowDialog().Value)
                    return;
            }

            this.SaveSettings();
            EvlaViaMessageBox.Show("Carrier API Options has saved successfully.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= Img_MouseDown;
        }

        private void chkEnableFedex_Checked(object sender, RoutedEventArgs e)
        {
            this.spFedEx.IsEnabled = this.chkEnableFedex.IsChecked.Value;
        }

        private void chkFedexRateLimit_Checked(object sender, RoutedEventArgs e)
        {
            this.spFedexRateLimit.IsEnabled = this.chkEnableFedexRateLimit.IsChecked.Value;
        }

        private void NumericOnly_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            foreach (char character in e.Text)
            {
                if (!char.IsDigit(character))
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private void imgTestFedex_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CarrierConnectionMode mode = this.rdFLive.IsChecked.Value ? CarrierConnectionMode.Live : CarrierConnectionMode.Demo;
            FedexOauthApi fedexOauthApi = new FedexOauthApi(this.txtFedExApiKey.Text, this.txtFedExSecret.Password, mode);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, args) =>
            {
                if (fedexOauthApi.Authenticate() == null)
                {
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show("Authentication Failed", "FedEx Service Response", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }));
                    return;
                }

                this.Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show("Authentication Successful", "FedEx Service Response");
                }));
            };
            worker.RunWorkerCompleted += (o, args) =>
            {
                this.loadingControl.IsAdornerVisible = false;
            };

            this.loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();
        }

        #endregion Event Handlers

        #region Private Methods

        private void LoadSettings()
        {
            this.txtFedExApiKey.Text = Config.SystemSetup.CarrierOptions.FedEx.ApiKey;
            this.txtFedExSecret.Password = Config.SystemSetup.CarrierOptions.FedEx.Password;

            if (Config.SystemSetup.CarrierOptions.FedEx.Mode == ApiMode.Demo.ToString())
                this.rdFDemo.IsChecked = true;
            else if (Config.SystemSetup.CarrierOptions.FedEx.Mode == ApiMode.Live.ToString())
                this.rdFLive.IsChecked = true;

            this.chkEnableFedex.IsChecked = Config.SystemSetup.CarrierOptions.FedEx.IsEnabled;
            this.LoadFedexRateLimit();
        }

        private void LoadFedexRateLimit()
        {
            this.chkEnableFedexRateLimit.IsChecked = Config.SystemSetup.CarrierOptions.FedEx.IsRateLimitEnabled;
            int maxRequestsPerMinute = Config.SystemSetup.CarrierOptions.FedEx.MaxRequestsPerMinute;
            this.txtFedexMaxRequestsPerMinute.Text = maxRequestsPerMinute > 0 ? maxRequestsPerMinute.ToString() : string.Empty;
            this.chkFedexRateLimit_Checked(null, null);
        }

        private void SaveFedexRateLimit()
        {
            int maxRequestsPerMinute;
            int.TryParse(this.txtFedexMaxRequestsPerMinute.Text, out maxRequestsPerMinute);
            if (maxRequestsPerMinute < 0)
                maxRequestsPerMinute = 0;

            Config.SystemSetup.CarrierOptions.FedEx.IsRateLimitEnabled = this.chkEnableFedexRateLimit.IsChecked.Value;
            Config.SystemSetup.CarrierOptions.FedEx.MaxRequestsPerMinute = maxRequestsPerMinute;
            CarrierRateLimitApplier.Apply();
        }

        private bool IsFedexRateLimitValid()
        {
            if (!this.chkEnableFedexRateLimit.IsChecked.Value)
                return true;

            int maxRequestsPerMinute;
            if (!int.TryParse(this.txtFedexMaxRequestsPerMinute.Text.Trim(), out maxRequestsPerMinute) || maxRequestsPerMinute < 1)
            {
                EvlaViaMessageBox.Show("Please enter the maximum FedEx API requests per minute (1 or more), or turn off the API rate limit.", "Validation Error", MessageBoxButton.OK, MessageBoxImage.Hand);
                this.txtFedexMaxRequestsPerMinute.Focus();
                return false;
            }

            return true;
        }

        private void SaveSettings()
        {
            Config.SystemSetup.CarrierOptions.FedEx.ApiKey = this.txtFedExApiKey.Text;
            Config.SystemSetup.CarrierOptions.FedEx.Password = this.txtFedExSecret.Password;

            if (this.rdFDemo.IsChecked.Value)
                Config.SystemSetup.CarrierOptions.FedEx.Mode = ApiMode.Demo.ToString();
            else if (this.rdFLive.IsChecked.Value)
                Config.SystemSetup.CarrierOptions.FedEx.Mode = ApiMode.Live.ToString();

            Config.SystemSetup.CarrierOptions.FedEx.IsEnabled = this.chkEnableFedex.IsChecked.Value;
            this.SaveFedexRateLimit();
        }

        #endregion Private Methods
    }
}
