/*
 * Edits a SERA account in a dialog: the form is loaded from the account, checked by ValidateInput,
 * then copied back by ApplyInput. From there the account is either saved through the repository,
 * or used to start an Endicia authorization in an embedded browser. After each navigation the
 * browser page is read for a hidden code field. Once a code is there, the browser closes and the
 * code is exchanged on a background thread, and the dialog closes with a true result on success.
 * Both paths call ValidateInput before ApplyInput, so invalid input never reaches the account.
 */
using EvlaVia.Common.Enums;
using EvlaVia.CarrierApi.Common.Enums;
using EvlaVia.CarrierApi.Endicia;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.WPF.UserControls.Windows;
using System;
using System.Configuration;
using System.Windows;
using System.Windows.Input;
using System.Threading.Tasks;

namespace EvlaVia.UI.Controls.Configuration.Carrier.USPS
{
    public partial class SERAAccountWindow : Window
    {
        private readonly SERAAccount account;
        private readonly SERAAccountRepository repository = new SERAAccountRepository();
        private readonly string redirect_url = ConfigurationManager.AppSettings["Endicia_Redirect_URL"];
        private WebView2Window browserWindow;

        public SERAAccountWindow(SERAAccount account = null)
        {
            InitializeComponent();
            // New accounts start as Pending. The heading below tests the parameter, not the field,
            // to tell adding from editing.
            this.account = account ?? new SERAAccount { Status = SERAAccountStatus.Pending.ToString() };
            txtWindowTitle.Text = account == null ? "Add SERA Account" : "Edit SERA Account";
            LoadAccount();
        }

        private void LoadAccount()
        {
            txtTitle.Text = account.Title;
            txtCode.Text = account.Code;
            rdDemo.IsChecked = account.Mode == ApiMode.Demo.ToString();
            // Live is the opposite of Demo, so any stored mode other than Demo, null included,
            // shows as Live.
            rdLive.IsChecked = !rdDemo.IsChecked;
            txtClientId.Text = account.ClientId;
            txtClientSecret.Password = account.ClientSecret;
        }

        private bool ValidateInput()
        {
            string message = null;
            if (string.IsNullOrWhiteSpace(txtTitle.Text))
                message = "Please enter Title.";
            else if (string.IsNullOrWhiteSpace(txtCode.Text))
                message = "Please enter Code.";
            else if (string.IsNullOrWhiteSpace(txtClientId.Text))
                message = "Please enter Client ID.";
            else if (string.IsNullOrWhiteSpace(txtClientSecret.Password))
                message = "Please enter Client Secret.";
            else if (repository.CodeExists(txtCode.Text, account.Id))
                message = "Code '" + txtCode.Text.Trim() + "' is already used by another SERA account.";

            if (message != null)
            {
                EvlaViaMessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only an explicitly checked Live button gives Live; unchecked or null gives Demo.
        /// </summary>
        private Mode SelectedMode => rdLive.IsChecked == true ? Mode.Live : Mode.Demo;

        private void ApplyInput()
        {
            var mode = SelectedMode == Mode.Live ? ApiMode.Live.ToString() : ApiMode.Demo.ToString();
            var clientId = txtClientId.Text.Trim();
            // The old mode and client ID are compared before they are overwritten. An existing
            // token is cleared only when either of them changes, so editing just the title, code
            // or secret keeps the token.
            if (!string.IsNullOrEmpty(account.AccessToken) && (account.Mode != mode || account.ClientId != clientId))
            {
                EndiciaTokenManager.ClearToken(account);
            }

            account.Title = txtTitle.Text.Trim();
            account.Code = txtCode.Text.Trim();
            account.Mode = mode;
            account.ClientId = clientId;
            account.ClientSecret = txtClientSecret.Password.Trim();
        }

        private void btnSave_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!ValidateInput())
                return;

            ApplyInput();
            repository.Save(account);
            DialogResult = true;
        }

        private void btnGetAccessToken_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (!ValidateInput())
                return;

            ApplyInput();
            // The authorize URL is built from the values just applied. Nothing is saved to the
            // repository on this path before authorization.
            var authorizeUrl = EndiciaTokenManager.GetAuthorizeUrl(account, redirect_url);
            LogHelper.LogMessage("Endicia URL= " + authorizeUrl, "", "btnGetAccessToken_MouseUp");
            browserWindow = new WebView2Window
            {
                Owner = this,
                TabTransaction = { Header = "Endicia Login" },
                Url = authorizeUrl,
                NavigationCompleted = Navigation_Completed
            };
            // ShowDialog blocks until the browser window closes, which Navigation_Completed does
            // once a code arrives.
            browserWindow.ShowDialog();
        }

        private async void Navigation_Completed()
        {
            // The script result is JSON text, so a string comes back wrapped in quotes, which the
            // next line strips.
            var code = await browserWindow.WebBrowser.CoreWebView2.ExecuteScriptAsync("document.getElementById('hfCode').value;");
            code = code.Replace("\"", "");
            // Pages without a code, such as the login page itself, return here and leave the
            // browser open for the next navigation.
            if (string.IsNullOrEmpty(code) || code == "null")
                return;

            LogHelper.LogMessage("Endicia authorization code received at the redirect URL.", "", "Navigation_Completed");
            browserWindow.Close();

            ApplyInput();
            bool ok;
            string message;
            try
            {
                (ok, message) = await Task.Run(() =>
                {
                    var authOk = EndiciaTokenManager.Authorize(account, code, redirect_url, repository, out var authMessage);
                    return (authOk, authMessage);
                });
            }
            catch (Exception ex)
            {
                // On an exception, the details are logged and a general message is shown, and the
                // dialog stays open so the user can authorize again.
                LogHelper.LogMessage(ex.ToString(), "", "Navigation_Completed");
                EvlaViaMessageBox.Show("The Endicia token could not be saved. Please authorize again.", "Endicia Token Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (!ok)
            {
                // A failed authorization shows its own message plus a hint about the fields that
                // usually cause it, and the dialog stays open.
                EvlaViaMessageBox.Show(message + Environment.NewLine + Environment.NewLine + "Check Client Id, Client Secret and Mode, then try again.", "Endicia Token Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            DialogResult = true;
        }

        private void imgClose_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left mouse button is pressed, so this handler must be
            // wired to a mouse-down event.
            DragMove();
        }
    }
}
