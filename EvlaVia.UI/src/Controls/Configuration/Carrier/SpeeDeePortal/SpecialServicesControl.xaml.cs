using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.SpeeDeePortal
{
    /// <summary>
    /// Interaction logic for SpecialServicesControl.xaml
    /// </summary>
    public partial class SpecialServicesControl : UserControl
    {
        Image img = new Image();

        public SpecialServicesControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            Label lblTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += SpecialServices_SaveClick;
            lblTitle.Content = "Special Services";
            LoadSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= SpecialServices_SaveClick;
        }

        private void SpecialServices_SaveClick(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                string message = $"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." +
                              Environment.NewLine + Environment.NewLine + "Do you want to continue?";
                MessageBoxResult mbr = EvlaViaMessageBox.Show(message, "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (mbr != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                bool? dialogResult = passwordProtectionWindow.ShowDialog();
                if (dialogResult != true)
                    return;
            }

            SaveSettings();
        }

        private void LoadSettings()
        {
            cbxIndirectSignatureIf.IsDisplayFormulaOnly = cbxDirectSignatureIf.IsDisplayFormulaOnly = cbxAdultSignatureIf.IsDisplayFormulaOnly = cbxDeclaredValueIf.IsDisplayFormulaOnly = true;

            cbxIndirectSignatureIf.FormulaReturnType = cbxDirectSignatureIf.FormulaReturnType = cbxAdultSignatureIf.FormulaReturnType = cbxDeclaredValueIf.FormulaReturnType = typeof(bool);
            cbxDeclaredValueAmount.FormulaReturnType = typeof(decimal);

            cbxIndirectSignatureIf.Bind();
            cbxDirectSignatureIf.Bind();
            cbxAdultSignatureIf.Bind();
            cbxDeclaredValueIf.Bind();
            cbxDeclaredValueAmount.Bind();


            cbxIndirectSignatureIf.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.SpecialService.General.IndirectSignatureIf);
            cbxDirectSignatureIf.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.SpecialService.General.DirectSignatureIf);
            cbxAdultSignatureIf.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.SpecialService.General.AdultSignatureIf);
            cbxDeclaredValueIf.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.SpecialService.General.DeclaredValueIf);
            cbxDeclaredValueAmount.SetSelectedItemFromValue(Config.Carrier.SpeeDeePortal.SpecialService.General.DeclaredValueAmount);
        }

        private void SaveSettings()
        {
            Config.Carrier.SpeeDeePortal.SpecialService.General.IndirectSignatureIf = cbxIndirectSignatureIf.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDeePortal.SpecialService.General.DirectSignatureIf = cbxDirectSignatureIf.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDeePortal.SpecialService.General.AdultSignatureIf = cbxAdultSignatureIf.GetValueFromSelectedHierarchy();
            Config.Carrier.SpeeDeePortal.SpecialService.General.DeclaredValueIf = cbxDeclaredValueIf.GetValueFromSelectedHierarchy();           
            Config.Carrier.SpeeDeePortal.SpecialService.General.DeclaredValueAmount = cbxDeclaredValueAmount.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("Special Services has been saved successfully.");
        }
    }
}
