using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using EvlaVia.Helpers;

namespace EvlaVia.UI.Controls.Configuration.ERP
{
    /// <summary>
    /// Interaction logic for BulkShippingWindow.xaml
    /// </summary>
    public partial class BulkShippingWindow : System.Windows.Window
    {
        public BulkShippingWindow()
        {
            InitializeComponent();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove(); // drag the window
            return;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void Window_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Point position = e.GetPosition(null);
            if ((0 <= position.X && position.X <= 15) ||
                (1165 <= position.X && position.X <= 1183) ||
                (840 <= position.Y && position.Y <= 856))
                this.DragMove(); // drag the window
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var formulaRepository = new FormulaRepository();
            cbxCompletedTransactionIndentifier.IsDisplayERPOnly = true;
            cbxCompletedTransactionIndentifier.FormulaReturnType = null;
            cbxCompletedTransactionIndentifier.EvlaViaEntitiesDisplayList = new List<string>() { "SorMaster", "SorMasterPlus", "MdnMaster", "MdnMasterPlus" };
            cbxCompletedTransactionIndentifier.Bind();

            foreach (var formula in formulaRepository.GetFormulas().Where(p => p.FormulaCategoryType == Common.Enums.ConsolidationFormulaType.Basic.ToString()).ToList())
            {
                formula.Description = "Formula." + formula.Name;
            }

            LoadSettings();
        }

        private void LoadSettings()
        {
            chkBulkShipping.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.IsBulkShipping;
            cbxCompletedTransactionIndentifier.SetSelectedItemFromValue(Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.CompletedTransactionIndentifierField);
            txtLastBulkShipmentID.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.LastBulkShipmentIDProcessed;
            txtNextBulkShipmentID.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess;
            cmbPrinterSelection.SelectedValue = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.PrinterName;
            txtTargetFolder.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.TargetFolder;

            chkBulkShipping_Checked(null, null);
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                string evlaViaMode = Config.License.CustomerPC.ConfigMode;
                string message = "Any changes you make will apply to all PCs using " + evlaViaMode + " Mode within this " + evlaViaMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?";

                var messageBoxResult = EvlaViaMessageBox.Show(message, "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (messageBoxResult != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (passwordProtectionWindow.ShowDialog().Value == false)
                    return;
            }

            SaveSettings();
        }

        private void SaveSettings()
        {
            if (!IsValidate())
                return;

            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.IsBulkShipping = chkBulkShipping.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.CompletedTransactionIndentifierField = cbxCompletedTransactionIndentifier.GetValueFromSelectedHierarchy();
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.LastBulkShipmentIDProcessed = txtLastBulkShipmentID.Text;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.NextBulkShipmentIDProcess = txtNextBulkShipmentID.Text;
            if (cmbPrinterSelection.SelectedValue != null)
            {
                Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.PrinterName = cmbPrinterSelection.SelectedValue.ToString();
            }
            Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.TargetFolder = txtTargetFolder.Text;

            EvlaViaMessageBox.Show("Bulk Shipping has saved successfully.");
        }

        private bool IsValidate()
        {
            if (string.IsNullOrWhiteSpace(txtNextBulkShipmentID.Text))
            {
                EvlaViaMessageBox.Show("Please enter Next Bulk ShipmentID", "", MessageBoxButton.OK, MessageBoxImage.Error);
                txtNextBulkShipmentID.Focus();
                return false;
            }

            if (!string.IsNullOrWhiteSpace(txtLastBulkShipmentID.Text))
            {
                int lastBulkShipmentNo, nextBulkShipmentNo;
                if (!int.TryParse(txtLastBulkShipmentID.Text, out lastBulkShipmentNo) || !int.TryParse(txtNextBulkShipmentID.Text, out nextBulkShipmentNo))
                {
                    EvlaViaMessageBox.Show("Please enter a valid numeric Bulk Shipment ID", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                if (nextBulkShipmentNo <= lastBulkShipmentNo)
                {
                    EvlaViaMessageBox.Show("Next Bulk Shipment ID should be greater than Last Bulk Shipment ID", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    txtNextBulkShipmentID.Focus();
                    return false;
                }
            }

            if (!string.IsNullOrWhiteSpace(txtTargetFolder.Text))
            {
                if (!System.IO.Directory.Exists(txtTargetFolder.Text))
                {
                    EvlaViaMessageBox.Show("Target Folder doesn't exists.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }
            return true;
        }

        private void imgPathBrowse_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var dialog = new Microsoft.Win32.OpenFileDialog();
            var result = dialog.ShowDialog();
        }

        private void imgTargetFolder_MouseUp(object sender, MouseButtonEventArgs e)
        {
            using (var folderDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                var result = folderDialog.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    txtTargetFolder.Text = folderDialog.SelectedPath;
                }
            }
        }

        private void chkBulkShipping_Checked(object sender, RoutedEventArgs e)
        {
            // enable/disable the other fields
            spBulkShipping.IsEnabled = chkBulkShipping.IsChecked.Value;
        }

        private void TextBoxInteger_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }
    }
}
