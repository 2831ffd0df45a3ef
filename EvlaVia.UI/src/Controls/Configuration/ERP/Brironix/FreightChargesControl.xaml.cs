using EvlaVia.Configuration;
using EvlaVia.Brironix.Library.Repository;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix
{
    public partial class FreightChargesControl : UserControl
    {
        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();

        public FreightChargesControl()
        {
            InitializeComponent();
        }
		
		/// <summary>
		/// Runs on every Loaded. It takes over the host window's title label, loading adorner and
		/// shared save image. The save handler attached here is detached in UserControl_Unloaded,
		/// so a click only saves the page currently shown.
		/// </summary>
		private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var win = Window.GetWindow(this);
            var label = win.FindName("lblPageTitle") as Label;
            loadingControl = win.FindName("loadingControl") as AdornedControl;
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            label.Content = "Freight Charges";
            LoadSettings();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SaveSettings();
        }

        private void LoadSettings()
        {
            // Return types and Bind must be set before any SetSelectedItemFromValue call below,
            // which selects from the bound items.
            comboboxCondition1.IsDisplayFormulaOnly = true;
            comboboxCondition1.FormulaReturnType = typeof(bool);
            // Chained assignment: all three formula pickers return double.
            comboBoxERPFreightCharge.FormulaReturnType = comboBoxERPFreightCost.FormulaReturnType = ctrlOrderedGoodsValue.cmbVariable.FormulaReturnType = typeof(double);
            comboboxCondition1.Bind();
            comboBoxERPFreightCost.Bind();
            comboBoxERPFreightCharge.Bind();
            ctrlOrderedGoodsValue.cmbVariable.Bind();
            // Fixed charge codes are limited to 4 characters.
            ctrlAssignedOrderFreightChargeCode.SetTextBoxMaxLength(4);
            ctrlAssignedShipmentFreightChargeCode.SetTextBoxMaxLength(4);

            chkFreightCharge.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge;
            comboBoxERPFreightCharge.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCharge);
            chkFreightCost.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCost;
            comboBoxERPFreightCost.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCost);

            chkFreightLineEvident.IsChecked = Config.ERP.Brironix.FreightCharges.FreightLine.IsFreightLineEvident;

            // Config stores enum names as strings. An unrecognised value leaves both radio buttons
            // unchecked, so no Checked handler fires.
            if (Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge == Common.Enums.FreightCharge.Order.ToString())
                rbOrder.IsChecked = true;
            else if (Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge == Common.Enums.FreightCharge.Shipment.ToString())
                rbShipment.IsChecked = true;

            // Called directly so the enabled states are applied even when neither radio button was
            // checked. Shipment mode clears the Freight Line Evident value loaded above.
            rbFreightCharge_Checked(null, null);
            chkUpdateExistingOrderFreightCharge.IsChecked = Config.ERP.Brironix.FreightCharges.FreightLine.IsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen;

            // No match leaves every spread option unchecked.
            if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == Common.Enums.SpreadChargesType.FreightChargesToParentOrder.ToString())
                rdbtnApplyFreightChargesToParentOrder.IsChecked = true;
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == Common.Enums.SpreadChargesType.DivideFreightChargesByOrder.ToString())
                rdbtnDivideFreightChargesByOrderValue.IsChecked = true;
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == Common.Enums.SpreadChargesType.DivideFreightChargesByWeight.ToString())
                rdbtnDivideFreightChargesByWeight.IsChecked = true;
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == Common.Enums.SpreadChargesType.DivideFreightChargesEqually.ToString())
                rdbtnDivideFreightChargesEqually.IsChecked = true;

            txtOrderFreightChargeCode.Text = Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.OrderFreightChargeCode;

            if (Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedOrderFreightChargeCode)
            {
                ctrlAssignedOrderFreightChargeCode.rdbtnFixed.IsChecked = true;
                ctrlAssignedOrderFreightChargeCode.txtFixed.Text = Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode;
            }
            else
            {
                ctrlAssignedOrderFreightChargeCode.rdbtnVariable.IsChecked = true;
                ctrlAssignedOrderFreightChargeCode.cmbVariable.SetSelectedItemFromValue(Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode);
            }

            if (Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedShipmentFreightChargeCode)
            {
                ctrlAssignedShipmentFreightChargeCode.rdbtnFixed.IsChecked = true;
                ctrlAssignedShipmentFreightChargeCode.txtFixed.Text = Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode;
            }
            else
            {
                ctrlAssignedShipmentFreightChargeCode.rdbtnVariable.IsChecked = true;
                ctrlAssignedShipmentFreightChargeCode.cmbVariable.SetSelectedItemFromValue(Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode);
            }

            comboboxCondition1.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreeFreight.Condition1);

            if (Config.ERP.FreightCharges.FreeFreight.IsFixedOrderedGoods)
            {
                ctrlOrderedGoodsValue.rdbtnFixed.IsChecked = true;
                ctrlOrderedGoodsValue.txtFixed.Text = Config.ERP.FreightCharges.FreeFreight.OrderedGoods;
            }
            else
            {
                ctrlOrderedGoodsValue.rdbtnVariable.IsChecked = true;
                ctrlOrderedGoodsValue.cmbVariable.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreeFreight.OrderedGoods);
            }

            chkDisallowFreeFreight.IsChecked = Config.ERP.FreightCharges.FreeFreight.IsDisallowFreeFreight;
            chkFreeFreightTakesPrecedence.IsChecked = Config.ERP.FreightCharges.FreeFreight.IsFreeFreightTakesPrecedence;
        }

        /// <summary>
        /// Validation and saving run on a worker thread while the page is disabled behind the
        /// loading adorner.
        /// </summary>
        private void SaveSettings()
        {
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += SaveSettings_DoWork;
            // BackgroundWorker raises this on the UI thread when started from it. It runs whether
            // validation passed or failed, so the page is always re-enabled.
            backgroundWorker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spFreightCharge.IsEnabled = true;
            };
            loadingControl.IsAdornerVisible = true;
            spFreightCharge.IsEnabled = false;
            backgroundWorker.RunWorkerAsync();
        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            // A failed validation has already shown its own messages, so nothing is written to
            // Config.
            if (!Validate()) return;

            // WPF controls can only be read on the UI thread, so every control read and Config
            // write is marshalled here.
            Dispatcher.Invoke(new Action(() =>
            {
                Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge = chkFreightCharge.IsChecked.Value;
                Config.ERP.FreightCharges.FreightLine.ERPFreightCharge = comboBoxERPFreightCharge.GetValueFromSelectedHierarchy();
                Config.ERP.FreightCharges.FreightLine.IsERPFreightCost = chkFreightCost.IsChecked.Value;
                Config.ERP.FreightCharges.FreightLine.ERPFreightCost = comboBoxERPFreightCost.GetValueFromSelectedHierarchy();

                Config.ERP.Brironix.FreightCharges.FreightLine.IsFreightLineEvident = chkFreightLineEvident.IsChecked.Value;

                // If neither radio button is checked, FreightCharge keeps its previous value.
                if (rbOrder.IsChecked.Value)
                    Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge = Common.Enums.FreightCharge.Order.ToString();
                else if (rbShipment.IsChecked.Value)
                    Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge = Common.Enums.FreightCharge.Shipment.ToString();

                Config.ERP.Brironix.FreightCharges.FreightLine.IsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen = chkUpdateExistingOrderFreightCharge.IsChecked.Value;
                Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.OrderFreightChargeCode = txtOrderFreightChargeCode.Text;

                if (ctrlAssignedOrderFreightChargeCode.rdbtnFixed.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedOrderFreightChargeCode = true;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode = ctrlAssignedOrderFreightChargeCode.txtFixed.Text;
                }
                else
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedOrderFreightChargeCode = false;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode = ctrlAssignedOrderFreightChargeCode.cmbVariable.GetValueFromSelectedHierarchy();
                }

                if (ctrlAssignedShipmentFreightChargeCode.rdbtnFixed.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedShipmentFreightChargeCode = true;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode = ctrlAssignedShipmentFreightChargeCode.txtFixed.Text;
                }
                else
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedShipmentFreightChargeCode = false;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode = ctrlAssignedShipmentFreightChargeCode.cmbVariable.GetValueFromSelectedHierarchy();
                }

                // Stays empty when no spread option is selected, and the empty string is saved.
                string spreadChargesType = "";

                if (rdbtnApplyFreightChargesToParentOrder.IsChecked.Value)
                    spreadChargesType = Common.Enums.SpreadChargesType.FreightChargesToParentOrder.ToString();
                else if (rdbtnDivideFreightChargesByOrderValue.IsChecked.Value)
                    spreadChargesType = Common.Enums.SpreadChargesType.DivideFreightChargesByOrder.ToString();
                else if (rdbtnDivideFreightChargesByWeight.IsChecked.Value)
                    spreadChargesType = Common.Enums.SpreadChargesType.DivideFreightChargesByWeight.ToString();
                else if (rdbtnDivideFreightChargesEqually.IsChecked.Value)
                    spreadChargesType = Common.Enums.SpreadChargesType.DivideFreightChargesEqually.ToString();

                Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType = spreadChargesType;

                Config.ERP.FreightCharges.FreeFreight.Condition1 = comboboxCondition1.GetValueFromSelectedHierarchy();

                if (ctrlOrderedGoodsValue.rdbtnFixed.IsChecked.Value)
                {
                    Config.ERP.FreightCharges.FreeFreight.IsFixedOrderedGoods = true;
                    Config.ERP.FreightCharges.FreeFreight.OrderedGoods = ctrlOrderedGoodsValue.txtFixed.Text;
                }
                else
                {
                    Config.ERP.FreightCharges.FreeFreight.IsFixedOrderedGoods = false;
                    Config.ERP.FreightCharges.FreeFreight.OrderedGoods = ctrlOrderedGoodsValue.cmbVariable.GetValueFromSelectedHierarchy();
                }

                Config.ERP.FreightCharges.FreeFreight.IsDisallowFreeFreight = chkDisallowFreeFreight.IsChecked.Value;
                Config.ERP.FreightCharges.FreeFreight.IsFreeFreightTakesPrecedence = chkFreeFreightTakesPrecedence.IsChecked.Value;
                EvlaViaMessageBox.Show("Freight Charges has saved successfully.");
            }));
        }

        /// <summary>
        /// Called from the worker thread. The charge list is fetched there and the controls are
        /// checked through the Dispatcher. Every bad code gets its own message before false is
        /// returned.
        /// </summary>
        private bool Validate()
        {
            MiscChrgRepository operationSegmentRepository = new MiscChrgRepository();

            var isSuccess = true;
            try
            {
                // Any exception here or in the checks becomes an error message and blocks the
                // save.
                List<dynamic> lstMiscCodes = operationSegmentRepository.GetMiscCharges();
                Dispatcher.Invoke(new Action(() =>
                {
                    // Order codes are checked only in Order mode with Freight Line Evident on, the
                    // same condition that enables the text box.
                    if (rbOrder.IsChecked.Value && chkFreightLineEvident.IsChecked.Value)
                    {
                        // Codes are separated by '|'. Blank segments are skipped, so "FRT||HND|"
                        // checks only FRT and HND. Segments are compared as typed, without
                        // trimming.
                        string[] FreightChargeCodes = txtOrderFreightChargeCode.Text.Split('|');

                        foreach (var freightCharge in FreightChargeCodes)
                        {
                            if (string.IsNullOrWhiteSpace(freightCharge))  continue;
                            var miscCode = lstMiscCodes.FirstOrDefault(p => p.MiscCode == freightCharge);

                            if (miscCode == null)
                            {
                                EvlaViaMessageBox.Show(freightCharge + " Freight Charge Code does not exist in this MiscChrg table.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                isSuccess = false;
                            }
                        }
                    }

                    // Only a fixed code is looked up. A variable selection is not checked against
                    // the table.
                    if (rbOrder.IsChecked.Value && !string.IsNullOrWhiteSpace(ctrlAssignedOrderFreightChargeCode.txtFixed.Text) && ctrlAssignedOrderFreightChargeCode.rdbtnFixed.IsChecked.Value)
                    {
                        if (lstMiscCodes.FirstOrDefault(p => p.MiscCode == ctrlAssignedOrderFreightChargeCode.txtFixed.Text.Trim()) == null)
                        {
                            EvlaViaMessageBox.Show(ctrlAssignedOrderFreightChargeCode.txtFixed.Text.Trim() + " Order Freight Charge Code does not exist in this MiscChrg table.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                            isSuccess = false;
                        }
                    }

                    if (rbShipment.IsChecked.Value && !string.IsNullOrWhiteSpace(ctrlAssignedShipmentFreightChargeCode.txtFixed.Text) && ctrlAssignedShipmentFreightChargeCode.rdbtnFixed.IsChecked.Value)
                    {
                        // A shipment code must also have ShippingAccess set to true, not just
                        // exist.
                        if (lstMiscCodes.FirstOrDefault(p => p.MiscCode == ctrlAssignedShipmentFreightChargeCode.txtFixed.Text.Trim() && p.ShippingAccess == true) == null)
                        {
                            EvlaViaMessageBox.Show(ctrlAssignedShipmentFreightChargeCode.txtFixed.Text.Trim() + " Shipment Freight Charge Code does not exist in this MiscChrg table.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                            isSuccess = false;
                        }
                    }
                }));
            }
            catch (Exception ex)
            {
                isSuccess = false;
                Dispatcher.Invoke(new Action(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                }));
            }

            return isSuccess;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        /// <summary>
        /// Handles both Checked and Unchecked. Checking forces the published-charge path and locks
        /// the picker. Unchecking unlocks it and keeps the current selection.
        /// </summary>
        private void chkFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCharge.IsEnabled = !chkFreightCharge.IsChecked.Value;
            if (chkFreightCharge.IsChecked.Value)
            {
                comboBoxERPFreightCharge.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge");
            }
        }

        /// <summary>
        /// Same pattern as the freight charge: checking forces the negotiated-charge path and locks
        /// the picker.
        /// </summary>
        private void chkFreightCost_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCost.IsEnabled = !chkFreightCost.IsChecked.Value;
            if (chkFreightCost.IsChecked.Value)
            {
                comboBoxERPFreightCost.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentNegotiatedCharge");
            }
        }

        /// <summary>
        /// Handles both events of both radio buttons, so switching modes runs it twice. It first
        /// restores the Order-mode states, then Shipment mode disables the order-only controls and
        /// unchecks Freight Line Evident.
        /// </summary>
        private void rbFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            spMultiOrderShipment.IsEnabled = chkUpdateExistingOrderFreightCharge.IsEnabled = gridOrderFreightChargeCode.IsEnabled = chkFreightLineEvident.IsEnabled = true;
            gridShipmentFreightChargeCode.IsEnabled = false;

            if (rbShipment.IsChecked.Value)
            {
                chkFreightLineEvident.IsChecked = false;
                spMultiOrderShipment.IsEnabled = chkUpdateExistingOrderFreightCharge.IsEnabled = gridOrderFreightChargeCode.IsEnabled = chkFreightLineEvident.IsEnabled = false;
                gridShipmentFreightChargeCode.IsEnabled = true;
            }

            // Must run last: it sets the final enabled state of the update checkbox and the order
            // code grid from Freight Line Evident, overriding the assignments above.
            chkFreightLineEvident_Checked(null, null);
        }

        private void chkFreightLineEvident_Checked(object sender, RoutedEventArgs e)
        {
            chkUpdateExistingOrderFreightCharge.IsEnabled = gridFreightChargeCode.IsEnabled = chkFreightLineEvident.IsChecked.Value;
        }
    }
}
