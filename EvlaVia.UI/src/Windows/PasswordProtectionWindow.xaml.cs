/*
 * Shows a password prompt that unlocks one of two areas, chosen by the type string given to the
 * constructor. On Submit, the typed password is compared with values held in Config. If the check
 * fails, or nothing was typed, a message is shown, the box is cleared or refocused, and the window
 * stays open. If it passes, DialogResult becomes true and the window closes. The license config
 * password also sets Config.IsConfigurationAccess.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for PasswordProtectionWindow.xaml
    /// </summary>
    public partial class PasswordProtectionWindow : Window
    {
        #region Constructor

        /// <summary>
        /// The type is stored for btnSubmit_Click to pick its check; focusing the password box lets
        /// the user type at once.
        /// </summary>
        public PasswordProtectionWindow(string type)
        {
            InitializeComponent();
            passwordType = type;
            txtPassword.Focus();
        }

        #endregion

        #region Variables
        /*
         Check Password type, type can only passed as "Utilities" or "CustomerCofig"
             
             */
        private string passwordType = "";

        private string menuItem = "";

        public string MenuItem
        {
            get { return menuItem; }
            set { menuItem = value; }
        }
        #endregion

        #region Events

        /// <summary>
        /// DragMove only works while the primary mouse button is held, so this handler fits a
        /// mouse-down event on the window chrome.
        /// </summary>
        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Handles on checkpassword event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //Check if empty
                if (txtPassword.Password == string.Empty)
                {
                    EvlaViaMessageBox.Show("Please enter Password", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtPassword.Focus();
                    return;
                }

                // A type matching neither "Utilities" nor "CustomerCofig" skips every comparison
                // and reaches the success path below.
                if (passwordType == "Utilities")
                {
                    //Check if utility password 
                    if (txtPassword.Password != Config.License.UtilityPassword)
                    {
                        EvlaViaMessageBox.Show("Invalid Password", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                        txtPassword.Password = "";
                        txtPassword.Focus();
                        return;
                    }
                }
                else if (passwordType == "CustomerCofig")
                {
                    // In PC mode the admin-options password is accepted, otherwise the customer
                    // setting's configuration password; in both modes the license config password
                    // is also accepted.
                    if (Config.License.CustomerPC.ConfigMode == ConfigMode.PC.ToString())
                    {
                        if (txtPassword.Password != Config.SystemSetup.AdminOptions.PasswordControl.Password && txtPassword.Password != Config.License.ConfigPassword)
                        {
                            EvlaViaMessageBox.Show("Invalid Password", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            txtPassword.Password = "";
                            txtPassword.Focus();
                            return;
                        }
                    }
                    else
                    {
                        //Check if customer password
                        if (txtPassword.Password != Config.License.CustomerSetting.ConfigurationPassword && txtPassword.Password != Config.License.ConfigPassword)
                        {
                            EvlaViaMessageBox.Show("Invalid Password", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                            txtPassword.Password = "";
                            txtPassword.Focus();
                            return;
                        }
                    }

                    //Check if config password
                    if (txtPassword.Password == Config.License.ConfigPassword)
                    {
                        Config.IsConfigurationAccess = true;
                    }

                }

                // A true DialogResult tells the caller that opened this window that the check
                // passed.
                DialogResult = true;
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception from reading Config or showing messages is logged with its stack
                // trace under the handler's name, and the window stays open.
                LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "btnSubmit_Click");
                EvlaViaMessageBox.Show(ex.Message);
            }
        }

        #endregion
    }
}
