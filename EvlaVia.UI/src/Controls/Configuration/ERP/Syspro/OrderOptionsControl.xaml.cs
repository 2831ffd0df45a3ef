using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Syspro
{
    public partial class OrderOptionsControl : UserControl
    {
        private Image img = new Image();

        public OrderOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            cbxIf.IsDisplayFormulaOnly = cbShipCodeOverride.IsNotDisplayEvlaVia = cbDropShipIf.IsDisplayFormulaOnly = cbDontAdvanceStatusto8.IsDisplayFormulaOnly = cbDontAdvanceStatusto7.IsDisplayFormulaOnly = true;
            cbDropShipIf.FormulaReturnType = cbxIf.FormulaReturnType = cbDontAdvanceStatusto8.FormulaReturnType = cbDontAdvanceStatusto7.FormulaReturnType = typeof(bool);

            cbDontAdvanceStatusto7.Bind();
            cbDontAdvanceStatusto8.Bind();
            cbDropShipIf.Bind();
            cbxIf.Bind();
            cbShipCodeOverride.Bind();

            if (Config.ERP.Syspro.Mode == SysproConfigMode.Delivery)
            {
                rbDeliveryNote.IsChecked = true;
                grid1.IsEnabled = grid2.IsEnabled = chkUpdateReqShipDateWithShipmentDate.IsEnabled = chkUpdateMLineShipDateInSorDetail.IsEnabled = chkUpdateEntInvoiceDateWithShipmentDate.IsEnabled = chkAllowShipmentProcessingFromStatus1.IsEnabled = chkAllowShipmentProcessingFromStatus3.IsEnabled = chkAllowShipmentProcessingFromStatus8.IsEnabled = true;
                spDispatchNotes.IsEnabled = false;
            }
            else if (Config.ERP.Syspro.Mode == SysproConfigMode.Dispatch)
            {
                rbDispatchNote.IsChecked = true;
                spDispatchNotes.IsEnabled = true;
                grid1.IsEnabled = grid2.IsEnabled = chkUpdateReqShipDateWithShipmentDate.IsEnabled = chkUpdateMLineShipDateInSorDetail.IsEnabled = chkUpdateEntInvoiceDateWithShipmentDate.IsEnabled = chkAllowShipmentProcessingFromStatus1.IsEnabled = chkAllowShipmentProcessingFromStatus3.IsEnabled = chkAllowShipmentProcessingFromStatus8.IsEnabled = false;
            }
            else if (Config.ERP.Syspro.Mode == SysproConfigMode.Custom)
            {
                this.IsEnabled = false;
            }

            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Warning.ToString()) rbWarning.IsChecked = true;
            else if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Rejection.ToString()) rbRejection.IsChecked = true;

            cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
            cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
            cbUpdateLastOperatorTo.SetSelectedItemFromValue(Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo);
            txtFreight.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.FreightLineDescText;

            chkInvoiceNumbering.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.IsInvoiceNumbering;
            chkInvoiceNumbering_Checked(null, null);

            if (Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions == InvoiceNumberOptions.Automatic.ToString()) rbAutomatic.IsChecked = true;
            else if (Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions == InvoiceNumberOptions.Note.ToString()) rbNote.IsChecked = true;

            cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);

            cmbDeliveryOrderNumberCharacterPadding.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.OrderNumberCharacterPadding;
            chkDynamicDocumentModeSwitching.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsDynamicDocumentModeSwitching;
            chkUpdateReqShipDateWithShipmentDate.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateReqShipDateWithShipmentDate;
            chkUpdateMLineShipDateInSorDetail.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateMLineShipDateInSorDetail;
            chkUpdateEntInvoiceDateWithShipmentDate.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateEntInvoiceDateWithShipmentDate;
            chkAllowShipmentProcessingFromStatus1.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus1;
            chkAllowShipmentProcessingFromStatus3.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus3;
            chkAllowShipmentProcessingFromStatus8.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus8;
            cbDontAdvanceStatusto8.SetSelectedItemFromValue(Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.DontAdvanceStatusTo8);

            cmbDispatchOrderNumberCharacterPadding.Text = Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.OrderNumberCharacterPadding;
            chkUpdateActualDeliveryDateWithShipDate.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.IsUpdateActualDeliveryDateWithShipDate;
            chkAllowShipmentProcessingFromStatus7.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.IsAllowShipmentProcessingFromStatus7;
            cbDontAdvanceStatusto7.SetSelectedItemFromValue(Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.DontAdvanceStatusTo7);

            cmbZipLengthToMatchParentOrder.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
            chkCustomerNumberMultiShipCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode;
            chkShippingInstructionCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode;
            chkOrderDispatchStatus.IsChecked = Config.ERP.Syspro.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus;
            cbxIf.SetSelectedItemFromValue(Config.ERP.Syspro.OrderOptions.OrderProcessing.MultiOrderValidation.If);
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            if (rbDeliveryNote.IsChecked.Value) Config.ERP.Syspro.Mode = SysproConfigMode.Delivery;
            else if (rbDispatchNote.IsChecked.Value) Config.ERP.Syspro.Mode = SysproConfigMode.Dispatch;

            if (rbWarning.IsChecked.Value) Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification = HoldStatusNotification.Warning.ToString();
            else if (rbRejection.IsChecked.Value) Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification = HoldStatusNotification.Rejection.ToString();

            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo = cbUpdateLastOperatorTo.GetValueFromSelectedHierarchy();
            Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.FreightLineDescText = txtFreight.Text;

            Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.IsInvoiceNumbering = chkInvoiceNumbering.IsChecked.Value;

            if (rbAutomatic.IsChecked.Value) Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions = InvoiceNumberOptions.Automatic.ToString();
            else if (rbNote.IsChecked.Value) Config.ERP.Syspro.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions = InvoiceNumberOptions.Note.ToString();

            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = cbShipCodeOverride.GetValueFromSelectedHierarchy();

            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.OrderNumberCharacterPadding = cmbDeliveryOrderNumberCharacterPadding.Text;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsDynamicDocumentModeSwitching = chkDynamicDocumentModeSwitching.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateReqShipDateWithShipmentDate = chkUpdateReqShipDateWithShipmentDate.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateMLineShipDateInSorDetail = chkUpdateMLineShipDateInSorDetail.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateEntInvoiceDateWithShipmentDate = chkUpdateEntInvoiceDateWithShipmentDate.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus1 = chkAllowShipmentProcessingFromStatus1.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus3 = chkAllowShipmentProcessingFromStatus3.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsAllowShipmentProcessingFromStatus8 = chkAllowShipmentProcessingFromStatus8.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.DontAdvanceStatusTo8 = cbDontAdvanceStatusto8.GetValueFromSelectedHierarchy();

            Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.OrderNumberCharacterPadding = cmbDispatchOrderNumberCharacterPadding.Text;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.IsUpdateActualDeliveryDateWithShipDate = chkUpdateActualDeliveryDateWithShipDate.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.IsAllowShipmentProcessingFromStatus7 = chkAllowShipmentProcessingFromStatus7.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.DispatchNotes.DontAdvanceStatusTo7 = cbDontAdvanceStatusto7.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParentOrder.Text;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode = chkCustomerNumberMultiShipCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode = chkShippingInstructionCode.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus = chkOrderDispatchStatus.IsChecked.Value;
            Config.ERP.Syspro.OrderOptions.OrderProcessing.MultiOrderValidation.If = cbxIf.GetValueFromSelectedHierarchy();
        }

        /// <summary>
        /// Occurs when User control is loaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parWindow = Window.GetWindow(this);
            if (parWindow == null)
            {
                return;
            }
            var lblPageTitle = parWindow.FindName("lblPageTitle") as Label;
            img = parWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Order Processing";
            LoadSettings();
        }

        /// <summary>
        /// Handles the MouseDown event of the Img control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString() && EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
            {
                return;
            }
            else if (!Config.IsConfigurationAccess)
            {
                var dialog = new PasswordProtectionWindow("CustomerCofig");
                if (!dialog.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
            EvlaViaMessageBox.Show("Order Processing has saved successfully.");
        }

        /// <summary>
        /// Occurs when user control is unloaded.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        /// <summary>
        /// Handles the Checked event of the ShipmentMode control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void ShipmentMode_Checked(object sender, RoutedEventArgs e)
        {
            if (rbDeliveryNote.IsChecked.Value) Config.ERP.Syspro.Mode = SysproConfigMode.Delivery;
            else if (rbDispatchNote.IsChecked.Value) Config.ERP.Syspro.Mode = SysproConfigMode.Dispatch;

            LoadSettings();
        }

        /// <summary>
        /// Occurs when chkInvoiceNumbering checkbox is checked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void chkInvoiceNumbering_Checked(object sender, RoutedEventArgs e)
        {
            rbAutomatic.IsEnabled = rbNote.IsEnabled = chkInvoiceNumbering.IsChecked.Value;
        }

        /// <summary>
        /// Handles the MouseUp event of the imgBulkShipping control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        private void imgBulkShipping_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Window parWindow = Window.GetWindow(this);
            new BulkShippingWindow { Owner = parWindow }.ShowDialog();
        }

        /// <summary>
        /// Handles the MouseUp event of the imgAutoPickAndShip control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        private void imgAutoPickAndShip_MouseUp(object sender, MouseButtonEventArgs e)
        {
            new AutoPickAndShipWindow().ShowDialog();
        }
    }
}
