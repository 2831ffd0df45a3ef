using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.Generic
{
    public partial class GeneralSetupControl : UserControl
    {
        AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window win = Window.GetWindow(this);
            Label lblTitle = win.FindName("lblPageTitle") as Label;
            loadingControl = win.FindName("loadingControl") as AdornedControl;
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblTitle.Content = "General Setup";
            LoadSettings();
        }

        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != Common.Enums.ConfigMode.PC.ToString())
            {
                var result = EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow pwProtection = new PasswordProtectionWindow("CustomerCofig");
                if (!pwProtection.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
        }

        private void LoadSettings()
        {

        }

        private void SaveSettings()
        {
            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }
    }
}
