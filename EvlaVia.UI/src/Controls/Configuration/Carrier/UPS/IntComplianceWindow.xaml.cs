/*
 * Edits the UPS international compliance settings stored on the shared Config object through six
 * combo boxes. On load, each box selects the item matching its stored value. On save, the user may
 * first be asked to confirm, then may have to pass a password dialog, and only then are all six
 * selections written back. The window can also be dragged by a dedicated handler or by clicks in
 * fixed edge bands.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.UI.Windows;
using System;
using System.Windows;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Configuration;
using System.Windows.Controls;

namespace EvlaVia.UI.Controls.Configuration.Carrier.UPS
{
    /// <summary>
    /// Interaction logic for IntComplianceWindow.xaml
    /// </summary>
    public partial class IntComplianceWindow : Window
    {
        public IntComplianceWindow()
        {
            InitializeComponent();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point clickedPoint = e.GetPosition(null);
            // Coordinates are relative to the window's root element, and && binds tighter than ||,
            // so three bands start a drag: x 0–15, x 1165–1183, or y 840–856; for example, a click
            // at (1170, 300) falls in the second band.
            if (clickedPoint.X >= 0 && clickedPoint.X <= 15 || (clickedPoint.X >= 1165 && clickedPoint.X <= (1165 + 18)) || (clickedPoint.Y >= 840 && clickedPoint.Y <= (840 + 16)))
            {
                DragMove();
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            cbxOwner.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalCompliance.Owner);
            cbxCountry.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalCompliance.Country);
            cbxType.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalCompliance.Type);
            cbxNumber.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalCompliance.Number);
            cbxIssuing.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalCompliance.IssuingCountry);
            cbxFieldType.SetSelectedItemFromValue(Config.Carrier.UPS.InternationalCompliance.FieldType);
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The confirmation appears only when the mode is not Company, and any answer other
            // than Yes cancels the save before anything is changed.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.Company.ToString())
            {
                if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}." +
                    $"{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                // Without existing configuration access, a dialog result other than true ends the
                // save with nothing written.
                if (!(bool)passwordProtectionWindow.ShowDialog())
                    return;
            }

            // These writes run only after both checks pass, so cancelling either prompt leaves
            // every stored value as it was.
            Config.Carrier.UPS.InternationalCompliance.Owner = cbxOwner.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalCompliance.Country = cbxCountry.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalCompliance.Type = cbxType.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalCompliance.Number = cbxNumber.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalCompliance.IssuingCountry = cbxIssuing.GetValueFromSelectedHierarchy();
            Config.Carrier.UPS.InternationalCompliance.FieldType = cbxFieldType.GetValueFromSelectedHierarchy();

            EvlaViaMessageBox.Show("International Compliance has saved successfully.");
        }
    }
}
