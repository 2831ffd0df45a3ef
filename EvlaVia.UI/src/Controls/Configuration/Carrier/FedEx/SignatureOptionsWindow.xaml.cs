using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Carrier.FedEx
{
    public partial class SignatureOptionsWindow : Window
    {
        #region Constructors

        public SignatureOptionsWindow()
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
            if (configMode != ConfigMode.PC.ToString()
                && EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + configMode + " Mode within this " + configMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                return;

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordWindow.ShowDialog().Value)
                    return;
            }

            Config.Carrier.FedEx.SpecialService.General.DirectSignatureRequiredIf = this.cbxDirectSignatureRequied.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.SpecialService.General.AdultSignatureRequiredIf = this.cbxAdultSignatureRequired.GetValueFromSelectedHierarchy();
            Config.Carrier.FedEx.SpecialService.General.IndirectSignatureRequiredIf = this.cbxIndirectSignatureRequired.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("Signature Options has saved successfully.");
        }

        #endregion Event Handlers

        #region Private Methods

        private void LoadSettings()
        {
            this.cbxDirectSignatureRequied.IsDisplayFormulaOnly = true;
            this.cbxAdultSignatureRequired.IsDisplayFormulaOnly = true;
            this.cbxIndirectSignatureRequired.IsDisplayFormulaOnly = true;

            this.cbxDirectSignatureRequied.FormulaReturnType = typeof(bool);
            this.cbxAdultSignatureRequired.FormulaReturnType = typeof(bool);
            this.cbxIndirectSignatureRequired.FormulaReturnType = typeof(bool);

            this.cbxDirectSignatureRequied.Bind();
            this.cbxAdultSignatureRequired.Bind();
            this.cbxIndirectSignatureRequired.Bind();

            this.cbxDirectSignatureRequied.SetSelectedItemFromValue(Config.Carrier.FedEx.SpecialService.General.DirectSignatureRequiredIf);
            this.cbxAdultSignatureRequired.SetSelectedItemFromValue(Config.Carrier.FedEx.SpecialService.General.AdultSignatureRequiredIf);
            this.cbxIndirectSignatureRequired.SetSelectedItemFromValue(Config.Carrier.FedEx.SpecialService.General.IndirectSignatureRequiredIf);
        }

        #endregion Private Methods
    }
}
