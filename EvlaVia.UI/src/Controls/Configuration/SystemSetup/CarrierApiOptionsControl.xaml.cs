#region Using Directives

using Microsoft.Win32;
using Newtonsoft.Json;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.FedEx.V1;
using EvlaVia.CarrierApi.USPS.V1;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Helpers.Http;
using EvlaVia.Common.Models;
using EvlaVia.Common.Models.UPS.API;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.SLC.Library;
using EvlaVia.SLC.Library.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Windows;
using EvlaVia.WPF.UserControls.Prompts;

#endregion

namespace EvlaVia.UI.Controls.Configuration.SystemSetup
{
    /// <summary>
    ///     Interaction logic for CarrierApiOptionsControl.xaml
    /// </summary>
    public partial class CarrierApiOptionsControl : UserControl
    {
        #region Fields
        AdornedControl loadingControl = new AdornedControl();
        ValidateClient res = new ValidateClient();
        string client_Id = ConfigurationManager.AppSettings["UPS_ClientId"];
        string redirect_url = ConfigurationManager.AppSettings["Redirect_URL"];

        WebView2Window browserWindow = new WebView2Window();

        Image img = new Image();
        private string _token = "";
        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="CarrierApiOptionsControl" /> class.
        /// </summary>
        public CarrierApiOptionsControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Handles the Unloaded event of the UserControl control.
        ///     Remove event handlers
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= this.Img_MouseDown;
        }

        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var window = System.Windows.Window.GetWindow(this);

            if (window == null)
                return;

            var lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += this.Img_MouseDown;

            lblPageTitle.Content = "Carrier API Configuration";
            this.LoadSettings();

            chkUPSEnable_Checked(null, null);
            chkEnableFedex_Checked(null, null);
            chkEnableUsps_Checked(null, null);
            chkEnablePurolator_Checked(null, null);
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "."
                    + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            this.SaveSettings();
            EvlaViaMessageBox.Show("Carrier API Options has saved successfully.");
        }

        private void LoadUPSCarrierApi()
        {
            spTokenDetails.Visibility = spGetAPIAccessToken.Visibility = Visibility.Hidden;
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
                    OAuthResponse ouathResponse = response.Message as OAuthResponse;

                    spTokenDetails.Visibility = imgUPSTokenDelete.Visibility = Visibility.Visible;
                    lblStatus.Content = ouathResponse.status;
                    var dt = Utils.ConvertUnixTimeStampToDateTime(ouathResponse.issued_at);
                    var ts = dt.AddSeconds(Convert.ToDouble(ouathResponse.expires_in)) - DateTime.Now;
                    lblExpriesIn.Content = ts.TotalMinutes.ToString("F0") + " mins";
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

        /// <summary>
        /// Generate new refresh token
        /// </summary>
        /// <param name="refresh_token"></param>
        private void GetRefreshToken(string refresh_token)
        {
            _token = refresh_token;

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += GetRefreshToken_DoWork;
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGetAPIAccessToken.IsEnabled = true;
            };
            loadingControl.IsAdornerVisible = true;
            spGetAPIAccessToken.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Generate new refresh token - background worker
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetRefreshToken_DoWork(object sender, DoWorkEventArgs e)
        {
            Mode mode;
            var endpoint = (Enum.TryParse(Config.SystemSetup.CarrierOptions.UPS.Mode, out mode) ? (int)mode : (int)Mode.Demo)
                == (int)Mode.Live ? ConfigurationManager.AppSettings["UPS_BaseUrlLive"] ?? "https://onlinetools.ups.com" : ConfigurationManager.AppSettings["UPS_BaseUrlDemo"] ?? "https://wwwcie.ups.com";
            var httpClient = new HttpClient();
            httpClient.Options.Authorization = HttpClientAuthorization.Basic;
            httpClient.Options.MediaType = "application/x-www-form-urlencoded";
            httpClient.Options.Authorization = HttpClientAuthorization.Basic;
            httpClient.Options.UserName = ConfigurationManager.AppSettings["UPS_ClientId"];
            httpClient.Options.Password = ConfigurationManager.AppSettings["UPS_Secret"];
            var parms = new Dictionary<string, string>
             {
                 {"grant_type", "refresh_token"},
                 {"refresh_token", this._token}
             };
            var responseJson = httpClient.PostUrlEncodedParms<OAuthResponse>(endpoint, "/security/v1/oauth/refresh", parms);

            if (!string.IsNullOrEmpty(responseJson?.access_token))
            {
                Config.SystemSetup.CarrierOptions.UPS.TokenResponse = JsonConvert.SerializeObject(responseJson);
                this.Dispatcher.Invoke(() => LoadUPSCarrierApi());
            }
        }

        /// <summary>
        ///     Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            this.LoadUPSCarrierApi();
            this.chkEnableUps.IsChecked = Config.SystemSetup.CarrierOptions.UPS.IsEnabled;

            this.txtFedExApiKey.Text = Config.SystemSetup.CarrierOptions.FedEx.ApiKey;
            this.txtFedExSecret.Password = Config.SystemSetup.CarrierOptions.FedEx.Password;
            if (Config.SystemSetup.CarrierOptions.FedEx.Mode == ApiMode.Demo.ToString())
            {
                this.rdFDemo.IsChecked = true;
            }
            else if (Config.SystemSetup.CarrierOptions.FedEx.Mode == ApiMode.Live.ToString())
            {
                this.rdFLive.IsChecked = true;
            }

            this.chkEnableFedex.IsChecked = Config.SystemSetup.CarrierOptions.FedEx.IsEnabled;

            this.txtConsumerKey.Text = Config.SystemSetup.CarrierOptions.USPS.UserId;
            if (Config.SystemSetup.CarrierOptions.USPS.Mode == ApiMode.Demo.ToString())
            {
                this.rdUSPSDemo.IsChecked = true;
            }
            else if (Config.SystemSetup.CarrierOptions.USPS.Mode == ApiMode.Live.ToString())
            {
                this.rdUSPSLive.IsChecked = true;
            }

            this.chkEnableUsps.IsChecked = Config.SystemSetup.CarrierOptions.USPS.IsEnabled;

            this.txtUspsSecret.Password = Config.SystemSetup.CarrierOptions.USPS.Password;

            //Purolator
            this.txtPurolatorApiAccessKey.Text = Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey;
            this.txtPurolatorUserToken.Text = Config.SystemSetup.CarrierOptions.PurolatorC.UserToken;
            this.txtPurolatorPassword.Password = Config.SystemSetup.CarrierOptions.PurolatorC.Password;

            if (Config.SystemSetup.CarrierOptions.PurolatorC.Mode == ApiMode.Demo.ToString())
            {
                this.rdPurolatorDemo.IsChecked = true;
            }
            else if (Config.SystemSetup.CarrierOptions.PurolatorC.Mode == ApiMode.Live.ToString())
            {
                this.rdPurolatorLive.IsChecked = true;
            }

            this.chkEnablePurolator.IsChecked = Config.SystemSetup.CarrierOptions.PurolatorC.IsEnabled;
        }

        /// <summary>
        ///     Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            //UPS 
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
            
            Config.SystemSetup.CarrierOptions.UPS.IsEnabled = this.chkEnableUps.IsChecked.Value;

            //FedEx
            Config.SystemSetup.CarrierOptions.FedEx.ApiKey = this.txtFedExApiKey.Text;
            Config.SystemSetup.CarrierOptions.FedEx.Password = this.txtFedExSecret.Password;
            
            if (rdFDemo.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.FedEx.Mode = ApiMode.Demo.ToString();
            }
            else if (rdFLive.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.FedEx.Mode = ApiMode.Live.ToString();
            }
            
            Config.SystemSetup.CarrierOptions.FedEx.IsEnabled = this.chkEnableFedex.IsChecked.Value;

            //USPS
            Config.SystemSetup.CarrierOptions.USPS.UserId = this.txtConsumerKey.Text;
            Config.SystemSetup.CarrierOptions.USPS.Password = this.txtUspsSecret.Password;

            if (rdUSPSDemo.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.USPS.Mode = ApiMode.Demo.ToString();
            }
            else if (rdUSPSLive.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.USPS.Mode = ApiMode.Live.ToString();
            }

            Config.SystemSetup.CarrierOptions.USPS.IsEnabled = this.chkEnableUsps.IsChecked.Value;

            //Purolator
            Config.SystemSetup.CarrierOptions.PurolatorC.ApiKey = this.txtPurolatorApiAccessKey.Text;
            Config.SystemSetup.CarrierOptions.PurolatorC.UserToken = this.txtPurolatorUserToken.Text;
            Config.SystemSetup.CarrierOptions.PurolatorC.Password = this.txtPurolatorPassword.Password;

            if (rdPurolatorDemo.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.PurolatorC.Mode = ApiMode.Demo.ToString();
            }
            else if (rdPurolatorLive.IsChecked.Value)
            {
                Config.SystemSetup.CarrierOptions.PurolatorC.Mode = ApiMode.Live.ToString();
            }

            Config.SystemSetup.CarrierOptions.PurolatorC.IsEnabled = this.chkEnablePurolator.IsChecked.Value;

            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled)
            {
                Config.ERP.OrderOptions.SpecialFunctions.AutomatedShipping.IsEnabled = false;
            }

            if (!Config.SystemSetup.CarrierOptions.UPS.IsEnabled && !Config.SystemSetup.CarrierOptions.FedEx.IsEnabled &&
                !Config.SystemSetup.CarrierOptions.USPS.IsEnabled)
            {
                Config.ERP.OrderOptions.OrderProcessing.RateShop.IsEnabled = false;
            }
        }

        private void imgTestFedex_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var mode = this.rdFLive.IsChecked.Value ? Mode.Live : Mode.Demo;

            FedexOauthApi fedExOauthApi = new FedexOauthApi(this.txtFedExApiKey.Text, this.txtFedExSecret.Password, mode);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                var response = fedExOauthApi.Authenticate();
                if (response == null)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Authentication Failed", "FedEx Service Response", MessageBoxButton.OK, MessageBoxImage.Warning);
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Authentication Successful", "FedEx Service Response", MessageBoxButton.OK, MessageBoxImage.Information);
                    });
                }
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
            };
            loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();
        }

        private void imgTestUsps_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var mode = this.rdUSPSLive.IsChecked.Value ? Mode.Live : Mode.Demo;

            UspsOauth oAuthApi = new UspsOauth(this.txtConsumerKey.Text, this.txtUspsSecret.Password, mode);

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                var response = oAuthApi.Authenticate();

                if (response == null || string.IsNullOrEmpty(response.access_token))
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Authentication Failed", "USPS Service Response", MessageBoxButton.OK, MessageBoxImage.Warning);
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Authentication Successful", "USPS Service Response", MessageBoxButton.OK, MessageBoxImage.Information);
                    });
                }
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
            };
            loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();
        }

        private void imgPurolatorTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string retValue;
            var purolatorShipApi = new EvlaVia.CarrierApi.PurolatorC.V1.PurolatorShipApi(txtPurolatorApiAccessKey.Text, txtPurolatorPassword.Password, rdPurolatorLive.IsChecked.Value ? Mode.Live : Mode.Demo, txtPurolatorUserToken.Text, "");
            bool isValid = purolatorShipApi.ValidateCredentials(out retValue);
            EvlaViaMessageBox.Show(retValue, "PurolatorC Service Response", MessageBoxButton.OK, isValid ? MessageBoxImage.Information : MessageBoxImage.Warning);
        }

        private void btnGetAccessToken_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGetAPIAccessToken.IsEnabled = true;
                if (res.result == "success")
                {
                    string url = res.LassoRedirectURL + "?client_id=" + client_Id + "&redirect_uri=" + redirect_url +
                                      "&response_type=code&scope=read&type=" + res.type;
                    LogHelper.LogMessage("URL=" + url, "", "btnGetAccessToken_MouseDown");
                    this.browserWindow = new WebView2Window();
                    this.browserWindow.Owner = Window.GetWindow(this);
                    this.browserWindow.TabTransaction.Header = "UPS Login";
                    this.browserWindow.Url = url;
                    this.browserWindow.NavigationCompleted = Navigation_Completed;
                    this.browserWindow.ShowDialog();
                }
            };

            loadingControl.IsAdornerVisible = true;
            spGetAPIAccessToken.IsEnabled = false;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the token JSON from the hfJson field of the login page once navigation has completed
        /// </summary>
        /// <returns></returns>
        private async void Navigation_Completed()
        {
            var response = await this.browserWindow.WebBrowser.CoreWebView2.ExecuteScriptAsync("document.getElementById('hfJson').value;");
            LogHelper.LogMessage("UPS Response=" + (response == "null" ? "null" : "received"), "","Navigation_Completed");
            if (response != "null")
            {
                var jsonResponse = JsonConvert.DeserializeObject<string>(response);
                SettingsHelper.SetFieldValue(SLCFieldNames.UPSOAuthToken.ToString(), jsonResponse);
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
                this.LoadUPSCarrierApi();
                this.browserWindow.Close();
            }
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            var mode = ApiMode.Demo;

            try
            {
                this.Dispatcher.Invoke(() =>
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
                        error_message = error_message + error.message + Environment.NewLine;
                    }

                    LogHelper.LogMessage(error_message, "", "Worker_DoWork");
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show(error_message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString(), "", "Worker_DoWork");
                res = new ValidateClient();
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }

        }
        private void chkUPSEnable_Checked(object sender, RoutedEventArgs e)
        {
            this.gridUPS.IsEnabled = this.chkEnableUps.IsChecked.Value;
        }

        private void chkEnableFedex_Checked(object sender, RoutedEventArgs e)
        {
            this.spFedEx.IsEnabled = this.chkEnableFedex.IsChecked.Value;
        }

        private void chkEnableUsps_Checked(object sender, RoutedEventArgs e)
        {
            this.gridUSPS.IsEnabled = this.chkEnableUsps.IsChecked.Value;
        }

        private void chkEnablePurolator_Checked(object sender, RoutedEventArgs e)
        {
            this.spPurolatorC.IsEnabled = this.chkEnablePurolator.IsChecked.Value;
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (EvlaViaMessageBox.Show("Are you sure you want to delete UPS Token?", "Delete Token", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
                return;
            SettingsHelper.Delete(SLCFieldNames.UPSOAuthToken.ToString());
            SettingsHelper.Delete(SLCFieldNames.UPSMode.ToString());
            this.LoadUPSCarrierApi();
        }

        private void imgAddEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var window = System.Windows.Window.GetWindow(this);
            var window1 = new ManageRolesWindow();
            window1.Owner = window;
            window1.ShowDialog();
        }
    }
}
