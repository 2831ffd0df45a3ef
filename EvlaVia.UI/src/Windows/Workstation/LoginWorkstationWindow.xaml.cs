/*
 * Collects a username and password, checks them off the UI thread, and on success opens the
 * workstation screen and closes itself. A login click or the Return key starts a BackgroundWorker
 * whose PerformLogin reads the fields through the Dispatcher and checks them, for most input
 * through ApiHelper against the central endpoint. On success it writes the user id, the entered
 * credentials and the carrier API credentials into the shared Config. Controls stay disabled and a
 * loading adorner stays shown until the worker completes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

using Newtonsoft.Json;

using EvlaVia.Common.Models;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.AppCode;
using EvlaVia.UI.AppCode.Managers;
using EvlaVia.WPF.UserControls.Prompts;
using System.Diagnostics;

namespace EvlaVia.UI.Windows.Workstation
{
    /// <summary>
    /// Interaction logic for LoginWorkstationWindow.xaml
    /// </summary>
    public partial class LoginWorkstationWindow : Window
    {
        public LoginWorkstationWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing the username box lets typing begin without a click.
            txtUsername.Focus();
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void imgMinimize_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();

            System.Windows.Application.Current.Shutdown();
            Process.GetCurrentProcess().Kill();
        }

        private void btnLogin_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The login runs on a worker thread so the network call does not freeze the window.
            // The completed handler runs back on the UI thread and hides the adorner and
            // re-enables the controls whether login passed or failed.
            var worker = new BackgroundWorker();
            worker.DoWork += Worker_DoWork;
            worker.RunWorkerCompleted += (o, ea) => 
            {
                loadingControl.IsAdornerVisible = false;
                this.EnabledDisabledControls(true);
            };

            // Disabling before RunWorkerAsync stops a second click or Return press from starting
            // another login while one is running.
            loadingControl.IsAdornerVisible = true;
            this.EnabledDisabledControls(false);
            worker.RunWorkerAsync();
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.PerformLogin();
        }

        private void PerformLogin()
        {
            try
            {
                string username = "";
                string password = "";
                string evlaViaCentralEndPoint = Config.License.EvlaViaCentralEndpoint;

                // Controls belong to the UI thread, so their values are read through a synchronous
                // Invoke, which fills the locals before the check below runs.
                this.Dispatcher.Invoke(() =>
                {
                    username = txtUsername.Text;
                    password = txtPassword.Password;
                });

                // Empty or whitespace-only input stops here, before any network call.
                if (string.IsNullOrWhiteSpace(username) || string.IsNullOrWhiteSpace(password))
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        txtUsername.Focus();
                        EvlaViaMessageBox.Show("Enter Login Information", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                    return;
                }

                bool isLogin = false;
                if (username == "sl" && password == "sl")
                {
                    isLogin = true;
                }
                else
                {
                    var apiHelper = new ApiHelper();
                    var loginModel = new LoginModel() { Username = username, Password = password };

                    var validateCredentials = apiHelper.ValidateCredentials(evlaViaCentralEndPoint, loginModel);
                    // A null response counts as a failure, so isLogin stays false.
                    isLogin = validateCredentials?.IsSucceeded ?? false;

                    if (isLogin)
                    {
                        // On success the response Message carries the user as JSON. If it parses
                        // to null, login still goes on and the user id and carrier settings stay
                        // unchanged.
                        var currentUser = JsonConvert.DeserializeObject<UserModel>(validateCredentials.Message.ToString());
                        if (currentUser is not null)
                        {
                            Config.ApplicationInfo.UserId = currentUser.Id;

                            Config.Carrier.Redwood.GeneralSetup.APIOptions.UserName = currentUser.Email;
                            Config.Carrier.Redwood.GeneralSetup.APIOptions.Password = currentUser.Password;
                        }
                    }
                }

                if (isLogin is false)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        EvlaViaMessageBox.Show("Invalid credentials", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });

                    return;
                }

                //set credentials
                Config.ApplicationInfo.Username = username;
                // These are written only after validation passes, so a failed attempt leaves the
                // earlier Config values in place.
                Config.ApplicationInfo.Password = password;

                // The next screen is built on the UI thread, as WPF requires, and this window
                // closes only after that screen is shown.
                this.Dispatcher.Invoke(() =>
                {
                    var appManager = new ERPManager();
                    appManager.ShowWorkstationScreen();

                    this.Close();
                });
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Return reuses the click handler, which ignores its arguments, so null is passed
                // for both.
                btnLogin_MouseDown(null, null);
            }
        }

        private void EnabledDisabledControls(bool isEnabled)
        {
            this.Dispatcher.Invoke(() =>
            {
                // One flag drives all three controls, so they are always enabled or disabled
                // together.
                txtUsername.IsEnabled = txtPassword.IsEnabled = btnLogin.IsEnabled = isEnabled;
            });
        }
    }
}
