/*
 * Shows FedEx return options and the Syspro return mode from the shared Config, and writes them
 * back when Save is pressed. On load, LoadSettings fills the controls from Config and enables the
 * options panel to match the activation checkbox. Save writes back only after two gates pass: a
 * confirmation when the config mode is not PC, and a password dialog when configuration access is
 * not already granted. The expiration box only accepts keystrokes that pass an integer check.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.FedEx
{
    public partial class ReturnOptionsWindow : Window
    {
        #region Constructors

        public ReturnOptionsWindow()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Event Handlers

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point position = e.GetPosition(null);
            // Fixed pixel bands, measured from the window's top-left, act as drag handles; for
            // example, a press at X=10 drags, while one at X=500, Y=400 does not.
            if ((position.X >= 0 && position.X <= 15)
                || (position.X >= 1165 && position.X <= 1183)
                || (position.Y >= 840 && position.Y <= 856))
            {
                this.DragMove();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.LoadSettings();
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string configMode = Config.License.CustomerPC.ConfigMode;
            // Short-circuiting means the prompt appears only outside PC mode, and any answer other
            // than Yes leaves Config untouched.
            if (configMode != ConfigMode.PC.ToString()
                && EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + configMode + " Mode within this " + configMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                return;

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                // A false dialog result cancels the save before any setting is written.
                if (!passwordWindow.ShowDialog().Value)
                    return;
            }

            // Unchecking stores None, which LoadSettings later reads back as unchecked.
            Config.ERP.Syspro.Mode = this.chkActivateReturnOptions.IsChecked.Value ? SysproConfigMode.Return : SysproConfigMode.None;

            Config.Carrier.FedEx.SpecialService.ReturnOptions.ItemDescription = this.cbxItemDescription.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailLabelTo = this.cbxEmailLabelTo.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.SpecialService.ReturnOptions.ExpirationDate = this.txtExpirationDate.Text;
            Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailReturnMessage = this.cbxEmailReturnMessage.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("Return Options has saved successfully.");
        }

        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled rejects the typed characters, so non-integer keystrokes
            // never reach the box.
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void chkActivateReturnOptions_Checked(object sender, RoutedEventArgs e)
        {
            this.spReturnOptions.IsEnabled = this.chkActivateReturnOptions.IsChecked.Value;
        }

        #endregion Event Handlers

        #region Private Methods

        private void LoadSettings()
        {
            this.chkActivateReturnOptions.IsChecked = Config.ERP.Syspro.Mode == SysproConfigMode.Return;
            // Called directly so the panel's enabled state matches the loaded value; the handler
            // ignores its arguments, so nulls are fine here.
            this.chkActivateReturnOptions_Checked(null, null);

            // Stored values are mapped back to combo selections, mirroring
            // GetValueFromSelectedHierarchy on save.
            this.cbxItemDescription.SetSelectedItemFromValue(Config.Carrier.FedEx.SpecialService.ReturnOptions.ItemDescription);
            this.cbxEmailLabelTo.SetSelectedItemFromValue(Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailLabelTo);
            this.txtExpirationDate.Text = Config.Carrier.FedEx.SpecialService.ReturnOptions.ExpirationDate;
            this.cbxEmailReturnMessage.SetSelectedItemFromValue(Config.Carrier.FedEx.SpecialService.ReturnOptions.EmailReturnMessage);
        }

        #endregion Private Methods
    }
}
