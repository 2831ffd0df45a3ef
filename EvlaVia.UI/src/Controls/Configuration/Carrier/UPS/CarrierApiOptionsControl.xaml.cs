using Newtonsoft.Json;
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.UPS.API;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.SLC.Library.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.WPF.UserControls.Windows;
using System;
using System.ComponentModel;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.UPS
{
    /// <summary>
    /// Interaction logic for CarrierApiOptionsControl.xaml
    /// </summary>
    public partial class CarrierApiOptionsControl : System.Windows.Controls.UserControl
    {
        #region Private Variables
        private AdornedControl loadingControl = new AdornedControl();
        private ValidateClient res = new ValidateClient();
        private string client_Id = ConfigurationManager.AppSettings["UPS_ClientId"];
        private string redirect_url = ConfigurationManager.AppSettings["Redirect_URL"];
        private WebView2Window browserWindow = new WebView2Window();
        private Image img = new Image();
        #endregion

        #region Construction Methods
        public CarrierApiOptionsControl()
        {
            this.InitializeComponent();
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var myWindow = Window.GetWindow(this);
            if (myWindow == null)
                return;
            var lblPageTitle = myWindow.FindName("lblPageTitle") as Label;
            loadingControl = myWindow.FindName("loadingControl") as AdornedControl;
            img = myWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Carrier API Configuration";
            LoadSettings();
            chkUPSEnable_Checked(null, null);
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!IsUpsRateLimitValid())
            {
                return;
            }

            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() && EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." + Environment.NewLine + Environment.NewLine +"Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
            {
                return;
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow setting = new PasswordProtectionWindow("CustomerCofig");
                if (!setting.ShowDialog().Value)
                    return;
            }
            SaveSettings();
            EvlaViaMessageBox.Show("Carrier API Options has saved successfully.");
        }

        private void LoadSettings()
        {
            LoadUPSCarrierApi();
            chkEnableUps.IsChecked = Config.SystemSetup.CarrierOptions.UPS.IsEnabled;
            LoadUpsRateLimit();
        }

        private void SaveSettings()
        {
            if (spGetAPIAccessToken.Visibility == Visibility.Visible)
            {
                if (rdUPSDemoAccessToken.IsChecked.Value)
                {
                    Config.SystemSetup.CarrierOptions.UPS.Mode = ApiMode.Demo.ToString();
                    SettingsHelper.SetFieldValue(SLCFieldNames.UPSMode.ToString(), ApiMode.Demo.ToString());
                }
                else if (rdUPSLiveAccessToken.IsChecked.Value)
                {
                    Config.SystemSetup.CarrierOptions.UPS.Mode = ApiMode.Live.ToString();
                    SettingsHelper.SetFieldValue(SLCFieldNames.UPSMode.ToString(), ApiMode.Live.ToString());
                }
            }
            Config.SystemSetup.CarrierOptions.UPS.IsEnabled = chkEnableUps.IsChecked.Value;

            SaveUpsRateLimit();
        }

        private void LoadUpsRateLimit()
        {
            chkEnableUpsRateLimit.IsChecked = Config.SystemSetup.CarrierOptions.UPS.IsRateLimitEnabled;
            int max = Config.SystemSetup.CarrierOptions.UPS.MaxRequestsPerMinute;
            txtUpsMaxRequestsPerMinute.Text = max > 0 ? max.ToString() : string.Empty;
            chkUpsRateLimit_Checked(null, null);
        }

        private void SaveUpsRateLimit()
        {
            int.TryParse(txtUpsMaxRequestsPerMinute.Text, out int max);
            if (max < 0)
            {
                max = 0;
            }

            Config.SystemSetup.CarrierOptions.UPS.IsRateLimitEnabled = chkEnableUpsRateLimit.IsChecked.Value;
            Config.SystemSetup.CarrierOptions.UPS.MaxRequestsPerMinute = max;
            EvlaVia.Configuration.Helpers.CarrierRateLimitApplier.Apply();
        }

        private void chkUpsRateLimit_Checked(object sender, RoutedEventArgs e)
        {
            spUpsRateLimit.IsEnabled = chkEnableUpsRateLimit.IsChecked.Value;
        }

        private bool IsUpsRateLimitValid()
        {
            if (!chkEnableUpsRateLimit.IsChecked.Value)
            {
                return true;
            }

            if (!int.TryParse(txtUpsMaxRequestsPerMinute.Text.Trim(), out int maxRequests) || maxRequests < 1)
            {
                EvlaViaMessageBox.Show("Please enter the maximum UPS API requests per minute (1 or more), or turn off the API rate limit.", "Validation Error", MessageBoxButton.OK, MessageBoxImage.Error);
                txtUpsMaxRequestsPerMinute.Focus();
                return false;
            }

            return true;
        }

        private void NumericOnly_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            string text = e.Text;
            // Check each letter also. I have observed that e.Text may contain more than one letter when the keyboard layout is different from the UI language.
            for (int i = 0; i < text.Length; i++)
            {
                // Check if the key press is a digit.
                if (!char.IsDigit(text[i]))
                {
                    e.Handled = true;
                    break;
                }
            }

        }

        private void LoadUPSCarrierApi()
        {
            spTokenDetails.Visibility = spGetAPIAccessToken.Visibility = Visibility.Collapsed;
            ServiceResponse response = new ServiceResponse();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                response = OAuthCarrierHelper.GetAccessToken();
            };
            Config.SystemSetup.CarrierOptions.UPS.Mode = SettingsHelper.GetFieldValue(SLCFieldNames.UPSMode.ToString());

            worker.RunWorkerCompleted += (o, ea) =>
            {
                if (!response.IsSucceeded)
                {
                    spGetAPIAccessToken.Visibility = Visibility.Visible;
                    imgUPSTokenDelete.Visibility = Visibility.Collapsed;
                    if (Config.SystemSetup.CarrierOptions.UPS.Mode == ApiMode.Demo.ToString())
                    {
                        rdUPSDemoAccessToken.IsChecked = true;
                    }
                    else if (Config.SystemSetup.CarrierOptions.UPS.Mode == ApiMode.Live.ToString())
                    {
                        rdUPSLiveAccessToken.IsChecked = true;
                    }
                }
                else
                {
                    OAuthResponse upsResponse = response.Message as OAuthResponse;
                    spTokenDetails.Visibility = imgUPSTokenDelete.Visibility = Visibility.Visible;
                    lblStatus.Content = upsResponse.status;
                    DateTime tokenIssuedTime = Utils.ConvertUnixTimeStampToDateTime(upsResponse.issued_at);
                    TimeSpan timeRemaining = tokenIssuedTime.AddSeconds(Convert.ToDouble(upsResponse.expires_in)) - DateTime.Now;
                    lblExpriesIn.Content = timeRemaining.TotalMinutes.ToString("F0") + " mins";
                    if (Config.SystemSetup.CarrierOptions.UPS.Mode == ApiMode.Demo.ToString())
                    {
                        lblMode.Content = "Demo";
                    }
                    else if (Config.SystemSetup.CarrierOptions.UPS.Mode == ApiMode.Live.ToString())
                    {
                        lblMode.Content = "Live";
                    }
                }
                loadingControl.IsAdornerVisible = false;
                spGetAPIAccessToken.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            spGetAPIAccessToken.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        private void btnGetAccessToken_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(Worker_DoWork);

            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGetAPIAccessToken.IsEnabled = true;
                if (res.result == "success")
                {
                    string url = res.LassoRedirectURL + "?client_id=" + client_Id + "&redirect_uri=" + redirect_url + "&response_type=code&scope=read" + "&type=" + res.type;
                    LogHelper.LogMessage("URL=" + url, "", "btnGetAccessToken_MouseDown");
                    browserWindow = new WebView2Window();
                    browserWindow.Owner = Window.GetWindow(this);
                    browserWindow.TabTransaction.Header = "UPS Login";
                    browserWindow.Url = url;
                    browserWindow.NavigationCompleted = Navigation_Completed;
                    browserWindow.ShowDialog();
                }
            };

            loadingControl.IsAdornerVisible = true;
            spGetAPIAccessToken.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        private async void Navigation_Completed()
        {
            string val = await browserWindow.WebBrowser.CoreWebView2.ExecuteScriptAsync($"document.getElementById('hfJson').value;");
            LogHelper.LogMessage("UPS Response=" + (val != "null" ? "[received]" : val), "", "Navigation_Completed");
            if (val != "null")
            {
                string finalResponse = JsonConvert.DeserializeObject<string>(val);
                SettingsHelper.SetFieldValue(SLCFieldNames.UPSOAuthToken.ToString(), finalResponse);
                if (rdUPSDemoAccessToken.IsChecked.Value)
                {
                    Config.SystemSetup.CarrierOptions.UPS.Mode = ApiMode.Demo.ToString();
                    SettingsHelper.SetFieldValue(SLCFieldNames.UPSMode.ToString(), ApiMode.Demo.ToString());
                }
                else if (rdUPSLiveAccessToken.IsChecked.Value)
                {
                    Config.SystemSetup.CarrierOptions.UPS.Mode = ApiMode.Live.ToString();
                    SettingsHelper.SetFieldValue(SLCFieldNames.UPSMode.ToString(), ApiMode.Live.ToString());
                }
                LoadUPSCarrierApi();
                browserWindow.Close();
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var mode = ApiMode.Demo;
                Dispatcher.Invoke(() =>
                {
                    if (rdUPSLiveAccessToken.IsChecked.Value)
                    {
                        mode = ApiMode.Live;
                    }
                });

                res = OAuthCarrierHelper.ValidateClient(mode);
                if (res.response != null && res.response.errors.Count > 0)
                {
                    string error_message = "";
                    foreach (Error error in res.response.errors)
                    {
                        error_message += error.message + Environment.NewLine;
                    }
                    LogHelper.LogMessage(error_message, "", "Worker_DoWork");

                    Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(error_message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            }
            catch (Exception ex1)
            {
                LogHelper.LogMessage(ex1.ToString(), "", "Worker_DoWork");
                res = new ValidateClient();
                Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show("Unable to request the UPS access token. Please try again.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        private void chkUPSEnable_Checked(object sender, RoutedEventArgs e)
        {
            gridUPS.IsEnabled = chkEnableUps.IsChecked.Value;
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaMessageBox.Show($"Are you sure you want to delete UPS Token?", "Delete Token", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }
            SettingsHelper.Delete(SLCFieldNames.UPSOAuthToken.ToString());
            SettingsHelper.Delete(SLCFieldNames.UPSMode.ToString());
            LoadUPSCarrierApi();
        }
        #endregion Construction Methods
    }
}
