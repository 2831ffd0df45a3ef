/*
 * Edits the international reporting rules: two formula pickers choose the conditions for printing
 * the SED and the commercial invoice, and a checkbox sets the LTL freight label option. It uses
 * the same flow as the other setup pages, taking over the host window's title and save image on
 * load. Saving is gated by a shared-mode confirmation and a password check, and the handler is
 * detached on unload.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.SystemSetup
{
    /// <summary>
    /// Interaction logic for DocumentsReports.xaml
    /// </summary>
    public partial class DocumentsReports : UserControl
    {
        /// <summary>
        /// Keeps the host window's save image so Unloaded detaches the same handler; the blank
        /// default covers an early return from Loaded.
        /// </summary>
        private Image img = new Image();
        public DocumentsReports()
        {
            InitializeComponent();
        }

        #region [ Events ]

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);

            // Without a host window the page title, save handler and settings are all skipped.
            if (window == null)
                return;

            var lblpagetitle = window.FindName("lblPageTitle") as Label;

            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblpagetitle.Content = "Reporting";

            LoadSettings();

            cmbPrintSEDIf.Focus();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // In any mode other than PC the change affects other PCs, so anything but Yes cancels
            // the save.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() &&
                    EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
            {
                return;
            }

            // The password dialog must return true; cancelling or closing it leaves the settings
            // unsaved.
            if (Config.IsConfigurationAccess == false)
            {
                PasswordProtectionWindow pwindow = new PasswordProtectionWindow("CustomerCofig");
                bool? passWordProtection = pwindow.ShowDialog();
                if (passWordProtection != true)
                    return;
            }

            SaveSettings();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        #endregion [ Events ]

        #region [ Custom methods ]

        private void LoadSettings()
        {
            // Both pickers are limited to formulas that return bool before Bind, so the lists Bind
            // builds offer only true/false conditions.
            cmbPrintSEDIf.IsDisplayFormulaOnly = cmbPrintCommInvIf.IsDisplayFormulaOnly = true;
            cmbPrintSEDIf.FormulaReturnType = cmbPrintCommInvIf.FormulaReturnType = typeof(bool);
            cmbPrintSEDIf.Bind();
            cmbPrintCommInvIf.Bind();

            // The stored values are applied after Bind, so they can match items in the lists Bind
            // has just built.
            cmbPrintSEDIf.SetSelectedItemFromValue(Config.SystemSetup.ReportsConfig.InternationalReports.PrintSEDIf);
            cmbPrintCommInvIf.SetSelectedItemFromValue(Config.SystemSetup.ReportsConfig.InternationalReports.PrintCommercialInvIf);

            chkLtlFreightLabel.IsChecked = Config.SystemSetup.ReportsConfig.InternationalReports.IsLtlFreightShipments;
        }

        private void SaveSettings()
        {
            // Each condition is stored as the value of the item selected in that picker's
            // hierarchy.
            Config.SystemSetup.ReportsConfig.InternationalReports.PrintSEDIf = cmbPrintSEDIf.GetValueFromSelectedHierarchy();
            Config.SystemSetup.ReportsConfig.InternationalReports.PrintCommercialInvIf = cmbPrintCommInvIf.GetValueFromSelectedHierarchy();
            Config.SystemSetup.ReportsConfig.InternationalReports.IsLtlFreightShipments = chkLtlFreightLabel.IsChecked.Value;            

            EvlaViaMessageBox.Show("Reporting options have been saved successfully.");
        }

        #endregion [ Custom methods ]
    }
}
