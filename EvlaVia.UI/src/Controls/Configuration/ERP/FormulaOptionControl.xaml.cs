/*
 * Shows and saves the ERP formula options, which are two popup conditions with their messages and
 * four post-script switches held under Config.ERP.FormulaOptions. On load, it finds the host
 * window's title label and save image, shows the image, hooks its MouseDown, and fills the
 * controls from Config. Clicking that image runs a confirmation and password step and then calls
 * SaveSettings. SaveSettings applies its own confirmation and access check before writing each
 * control's value back to Config. Unloaded unhooks the image handler.
 */
namespace EvlaVia.UI.Controls.Configuration.ERP
{
    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;
    using EvlaVia.UI.Windows;
    using EvlaVia.WPF.UserControls.Prompts;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for FormulaOptionControl.xaml
    /// </summary>
    public partial class FormulaOptionControl : UserControl
    {
        /// <summary>
        /// Starts as a detached Image so the unhook in UserControl_Unloaded has a target even if
        /// Loaded returned early. Loaded replaces it with the host window's save image.
        /// </summary>
        private Image img = new Image();

        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaOptionControl"/> class.
        /// </summary>
        public FormulaOptionControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Does anything only once a host window exists; without one, nothing is hooked and the
        /// controls stay unfilled.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);

            if (window == null)
            {
                return;
            }

            var lbl = window.FindName("lblPageTitle") as Label;
            // The save button belongs to the host window, not this control, so it is looked up by
            // name and made visible here.
            this.img = window.FindName("btnSave") as Image;
            this.img.Visibility = Visibility.Visible;
            this.img.MouseDown += this.Img_MouseDown;
            lbl.Content = "Formula Option";

            this.LoadSettings();
        }

        /// <summary>
        /// To load formula optional settings
        /// </summary>
        private void LoadSettings()
        {
            // The two condition boxes are limited to formulas returning bool, and these settings
            // are made before Bind so the bound lists reflect them.
            this.cbPopupNotificationIf.IsDisplayFormulaOnly = this.cbPostTranscationPopupIf.IsDisplayFormulaOnly = true;
            this.cbPopupNotificationIf.FormulaReturnType = this.cbPostTranscationPopupIf.FormulaReturnType = typeof(bool);
            this.cbPopupNotificationIf.Bind();
            this.cbPostTranscationPopupIf.Bind();

            // Each box is selected from the stored value, so it shows the formula currently saved
            // in Config.
            this.cbPopupNotificationIf.SetSelectedItemFromValue(Config.ERP.FormulaOptions.PopupMessaging.PreTransactionPopupIf);
            this.cbPrePopupMessage.SetSelectedItemFromValue(Config.ERP.FormulaOptions.PopupMessaging.PreTransactionMessage);
            this.cbPostTranscationPopupIf.SetSelectedItemFromValue(Config.ERP.FormulaOptions.PopupMessaging.PostTransactionPopupIf);
            this.cbPostTransactionMessage.SetSelectedItemFromValue(Config.ERP.FormulaOptions.PopupMessaging.PostTransactionMessage);

            this.chkPostTransactionScrtipt.IsChecked = Config.ERP.FormulaOptions.FormulaOption.IsPostTransactionScript;
            this.chkPostInboundTransformationScript.IsChecked = Config.ERP.FormulaOptions.FormulaOption.IsPostInboundTransformationScript;
            this.chkPostOutboundTransformationScript.IsChecked = Config.ERP.FormulaOptions.FormulaOption.IsPostOutboundTransformationScript;
            this.chkPostVoiderScript.IsChecked = Config.ERP.FormulaOptions.FormulaOption.IsPostVoiderScript;
        }

        /// <summary>
        /// Writes the control state into Config after two gates: a Yes/No confirmation when the
        /// licence is not in PC mode, and a password window when Config.IsConfigurationAccess is
        /// false. Cancelling either leaves Config unchanged.
        /// </summary>
        private void SaveSettings()
        {
            //Show notification if license is not 'Customer' pc 
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                // The mode appears twice, so for a mode "Site" the text reads "...using Site Mode
                // within this Site."
                var message = "Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?";
                var dialogResult = EvlaViaMessageBox.Show(message, "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information);

                if (dialogResult != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");

                if (passwordProtectionWindow.ShowDialog() == false)
                {
                    return;
                }
            }

            // Each value comes from the hierarchy selected in its box, mirroring the
            // SetSelectedItemFromValue calls in LoadSettings.
            Config.ERP.FormulaOptions.PopupMessaging.PreTransactionPopupIf = this.cbPopupNotificationIf.GetValueFromSelectedHierarchy();
            Config.ERP.FormulaOptions.PopupMessaging.PreTransactionMessage = this.cbPrePopupMessage.GetValueFromSelectedHierarchy();
            Config.ERP.FormulaOptions.PopupMessaging.PostTransactionPopupIf = this.cbPostTranscationPopupIf.GetValueFromSelectedHierarchy();
            Config.ERP.FormulaOptions.PopupMessaging.PostTransactionMessage = this.cbPostTransactionMessage.GetValueFromSelectedHierarchy();
            Config.ERP.FormulaOptions.FormulaOption.IsPostTransactionScript = this.chkPostTransactionScrtipt.IsChecked.Value;
            Config.ERP.FormulaOptions.FormulaOption.IsPostInboundTransformationScript = this.chkPostInboundTransformationScript.IsChecked.Value;
            Config.ERP.FormulaOptions.FormulaOption.IsPostOutboundTransformationScript = this.chkPostOutboundTransformationScript.IsChecked.Value;
            Config.ERP.FormulaOptions.FormulaOption.IsPostVoiderScript = this.chkPostVoiderScript.IsChecked.Value;
            EvlaViaMessageBox.Show("Formula Option has saved successfully.");
        }

        /// <summary>
        /// Outside PC mode, this asks for confirmation and opens the password window before calling
        /// SaveSettings, which then applies its own checks.
        /// </summary>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var message = "Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?";
                var dialogResult = EvlaViaMessageBox.Show(message, "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information);

                if (dialogResult != MessageBoxResult.Yes)
                {
                    return;
                }

                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");

                if (passwordProtectionWindow.ShowDialog() == false)
                {
                    return;
                }
            }

            this.SaveSettings();
        }

        /// <summary>
        /// Detaches the handler from the host window's image so a later click there no longer saves
        /// through this control.
        /// </summary>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= this.Img_MouseDown;
        }
    }
}
