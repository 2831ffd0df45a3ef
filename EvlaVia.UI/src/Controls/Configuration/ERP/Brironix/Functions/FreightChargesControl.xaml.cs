using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Brironix.Library.Repository;
using EvlaVia.UI.Shared;
using EvlaVia.UI.Shared.DataTemplate;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Linq;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using System.ComponentModel;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix.Functions
{
    /// <summary>
    /// Interaction logic for FreightChargesControl.xaml
    /// </summary>
    public partial class FreightChargesControl : UserControl
    {
        AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();
        public FreightChargesControl()
        {
            InitializeComponent();
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            Label title = parentWindow.FindName("lblPageTitle") as Label;
            loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            title.Content = "Freight Charges";
            LoadSettings();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SaveSettings();
        }
        private void LoadSettings()
        {
           
            comboboxCondition1.IsDisplayFormulaOnly = true;

            comboboxCondition1.FormulaReturnType = typeof(Boolean);
            comboBoxERPFreightCost.FormulaReturnType = ctrlOrderedGoodsValue.cmbVariable .FormulaReturnType = comboBoxERPFreightCharge.FormulaReturnType = typeof(Double);            
           

            comboboxCondition1.Bind();
            comboBoxERPFreightCost.Bind();
            comboBoxERPFreightCharge.Bind();
            ctrlOrderedGoodsValue.cmbVariable.Bind();

            ctrlAssignedOrderFreightChargeCode.SetTextBoxMaxLength(4);
            ctrlAssignedShipmentFreightChargeCode.SetTextBoxMaxLength(4);

            chkFreightCharge.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge;
            comboBoxERPFreightCharge.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCharge);
            chkFreightCost.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCost;
            comboBoxERPFreightCost.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCost);
            chkFreightLineEvident.IsChecked = Config.ERP.Brironix.FreightCharges.FreightLine.IsFreightLineEvident;

            if(Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge == FreightCharge.Order.ToString())
            {
                rbOrder.IsChecked = true;
            }
            else if (Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge == FreightCharge.Shipment.ToString())
            {
                rbShipment.IsChecked = true;
            }
            rbFreightCharge_Checked(null, null);

            chkUpdateExistingOrderFreightCharge.IsChecked = Config.ERP.Brironix.FreightCharges.FreightLine.IsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen;

            if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.FreightChargesToParentOrder.ToString())
            {
                rdbtnApplyFreightChargesToParentOrder.IsChecked = true;
            }
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.DivideFreightChargesByOrder.ToString())
            {
                rdbtnDivideFreightChargesByOrderValue.IsChecked = true;
            }
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.DivideFreightChargesByWeight.ToString())
            {
                rdbtnDivideFreightChargesByWeight.IsChecked = true;
            }
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.DivideFreightChargesEqually.ToString())
            {
                rdbtnDivideFreightChargesEqually.IsChecked = true;
            }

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

        private void SaveSettings()
        {
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += SaveSettings_DoWork;
            worker.RunWorkerCompleted += (object o, RunWorkerCompletedEventArgs ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spFreightCharge.IsEnabled = true;
            };
            loadingControl.IsAdornerVisible = true;
            spFreightCharge.IsEnabled = false;
            worker.RunWorkerAsync();
        }
        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            if (!Validate())
            {
                return;
            }

            this.Dispatcher.Invoke(() =>
            {
                Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge = chkFreightCharge.IsChecked.Value;
                Config.ERP.FreightCharges.FreightLine.ERPFreightCharge = comboBoxERPFreightCharge.GetValueFromSelectedHierarchy();
                Config.ERP.FreightCharges.FreightLine.IsERPFreightCost = chkFreightCost.IsChecked.Value;
                Config.ERP.FreightCharges.FreightLine.ERPFreightCost = comboBoxERPFreightCost.GetValueFromSelectedHierarchy();
                Config.ERP.Brironix.FreightCharges.FreightLine.IsFreightLineEvident = chkFreightLineEvident.IsChecked.Value;

                if (rbOrder.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge = FreightCharge.Order.ToString();
                }
                else if (rbShipment.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge = FreightCharge.Shipment.ToString();
                }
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

                var spreadChargesType = "";
                if (rdbtnApplyFreightChargesToParentOrder.IsChecked.Value)
                {
                    spreadChargesType = SpreadChargesType.FreightChargesToParentOrder.ToString();
                }
                else if (rdbtnDivideFreightChargesByOrderValue.IsChecked.Value)
                {
                    spreadChargesType = SpreadChargesType.DivideFreightChargesByOrder.ToString();
                }
                else if (rdbtnDivideFreightChargesByWeight.IsChecked.Value)
                {
                    spreadChargesType = SpreadChargesType.DivideFreightChargesByWeight.ToString();
                }
                else if (rdbtnDivideFreightChargesEqually.IsChecked.Value)
                {
                    spreadChargesType = SpreadChargesType.DivideFreightChargesEqually.ToString();
                }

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
            });
        }
        private Boolean Validate()
        {
            var miscChrgRepository = new MiscChrgRepository();
            var isSuccess = true;

            try
            {

                var lstMiscCodes = new List<dynamic>();
                lstMiscCodes = miscChrgRepository.GetMiscCharges();

                this.Dispatcher.Invoke(() =>
                {

                    var lstOrderFreightCode = txtOrderFreightChargeCode.Text.Split('|');

                    if (rbOrder.IsChecked.Value)
                    {
                        if (chkFreightLineEvident.IsChecked.Value)
                        {
                            foreach (var freightCharge in lstOrderFreightCode)
                            {
                                if (!string.IsNullOrWhiteSpace(freightCharge))
                                {
                                    if (lstMiscCodes.FirstOrDefault(p => p.MiscCode == freightCharge) == null)
                                    {
                                        EvlaViaMessageBox.Show(freightCharge + " Freight Charge Code does not exist in this MiscChrg table.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                        isSuccess = false;
                                    }
                                }
                            }
                        }
                    }
                    if (rbOrder.IsChecked.Value)
                    {
                        if (!string.IsNullOrWhiteSpace(ctrlAssignedOrderFreightChargeCode.txtFixed.Text))
                        {
                            if (ctrlAssignedOrderFreightChargeCode.rdbtnFixed.IsChecked.Value)
                            {
                                if (lstMiscCodes.FirstOrDefault(p => p.MiscCode == ctrlAssignedOrderFreightChargeCode.txtFixed.Text.Trim()) == null)
                                {
                                    EvlaViaMessageBox.Show(ctrlAssignedOrderFreightChargeCode.txtFixed.Text.Trim() + " Order Freight Charge Code does not exist in this MiscChrg table.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                    isSuccess = false;
                                }

                            }
                        }
                    }
                    if (rbShipment.IsChecked.Value)
                    {
                        if (!string.IsNullOrWhiteSpace(ctrlAssignedShipmentFreightChargeCode.txtFixed.Text))
                        {
                            if (ctrlAssignedShipmentFreightChargeCode.rdbtnFixed.IsChecked.Value)
                            {
                                if (lstMiscCodes.FirstOrDefault(p => p.MiscCode == ctrlAssignedShipmentFreightChargeCode.txtFixed.Text.Trim() && p.ShippingAccess == true) == null)
                                {
                                    EvlaViaMessageBox.Show(ctrlAssignedShipmentFreightChargeCode.txtFixed.Text.Trim() + " Shipment Freight Charge Code does not exist in this MiscChrg table.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                                    isSuccess = false;
                                }
                            }
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                isSuccess = false;
                this.Dispatcher.Invoke(() =>
                {
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                });
            }

            return isSuccess;

        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        private void chkFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCharge.IsEnabled = !chkFreightCharge.IsChecked.Value; 
            if(chkFreightCharge.IsChecked.Value)
            {
                comboBoxERPFreightCharge.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge");
            }
        }
        private void chkFreightCost_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCost.IsEnabled = !chkFreightCost.IsChecked.Value;
            if( chkFreightCost.IsChecked.Value )
            {
                comboBoxERPFreightCost.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentNegotiatedCharge");
            }
        }
        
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
            chkFreightLineEvident_Checked(null, null);
        }
        private void chkFreightLineEvident_Checked(object sender, RoutedEventArgs e)
        {
            gridFreightChargeCode.IsEnabled = chkUpdateExistingOrderFreightCharge.IsEnabled = chkFreightLineEvident.IsChecked.Value;
        }
    }
}
