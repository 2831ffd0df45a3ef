using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Syspro
{
    public partial class FreightChargesControl : UserControl
    {
        private Image img = new Image();

        public FreightChargesControl()
        {
            InitializeComponent();
        }

        #region Start Up

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (comboboxConditionalHandlingFees.FindName("comboBox") as ComboBoxTreeView).OnTreeViewClicked += FreightChargesControl_OnTreeViewClicked;

            Window win = Window.GetWindow(this);

            Label lblPageTitle = win.FindName("lblPageTitle") as Label;
            img = win.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Freight Charges - " + Config.ERP.Syspro.Mode;
            LoadSettings();
        }

        private void FreightChargesControl_OnTreeViewClicked(object sender, RoutedEventArgs e)
        {
            EnabledDisabledHandlingChargesControls(true);
            ComboBoxTreeView combobox = sender as ComboBoxTreeView;

            if (combobox.SelectedItem != null && (combobox.SelectedItem as SomeHierarchyViewModel).Children == null && (combobox.SelectedItem as SomeHierarchyViewModel).DisplayValuePath.Trim() != string.Empty)
            {
                EnabledDisabledHandlingChargesControls(false);
            }
        }

        private void EnabledDisabledHandlingChargesControls(bool isEnabled)
        {
            txtPricePerShipment.IsEnabled = comboxPricePerShipmentIf.IsEnabled = txtPricePerPackage.IsEnabled = comboxPricePerPackage.IsEnabled = txtPercentageOfShippingGoods.IsEnabled = comboboxPercentageOfShippingGoodsIf.IsEnabled = txtPercentageOfFreightCharges.IsEnabled = comboboxPercentageOfFreightChargesIf.IsEnabled = isEnabled;
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                    return;
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow ppw = new PasswordProtectionWindow("CustomerCofig");
                if (!ppw.ShowDialog().Value)
                    return;
            }

            SaveSettings();
        }

        private void LoadSettings()
        {
            comboxPricePerShipmentIf.IsDisplayFormulaOnly = comboxPricePerPackage.IsDisplayFormulaOnly = comboboxPercentageOfShippingGoodsIf.IsDisplayFormulaOnly = comboboxPercentageOfFreightChargesIf.IsDisplayFormulaOnly = comboboxConditionalHandlingFees.IsDisplayFormulaOnly = comboboxCondition1.IsDisplayFormulaOnly = true;
            comboxPricePerShipmentIf.FormulaReturnType = comboxPricePerPackage.FormulaReturnType = comboboxPercentageOfShippingGoodsIf.FormulaReturnType = comboboxPercentageOfFreightChargesIf.FormulaReturnType = comboboxCondition1.FormulaReturnType = typeof(bool);
            comboBoxERPFreightCharge.FormulaReturnType = comboBoxERPFreightCost.FormulaReturnType = ctrlOrderedGoodsValue.cmbVariable.FormulaReturnType = typeof(double);
            comboxPricePerShipmentIf.Bind(); comboxPricePerPackage.Bind(); comboboxPercentageOfShippingGoodsIf.Bind(); comboboxPercentageOfFreightChargesIf.Bind(); comboboxConditionalHandlingFees.Bind(); comboboxCondition1.Bind(); comboBoxERPFreightCost.Bind(); comboBoxERPFreightCharge.Bind(); ctrlOrderedGoodsValue.cmbVariable.Bind();
            chkFreightCharge.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge;
            comboBoxERPFreightCharge.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCharge);
            chkFreightCost.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCost;
            comboBoxERPFreightCost.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCost);
            chkFreightLineEvident.IsChecked = Config.ERP.Syspro.FreightCharges.FreightLine.IsFreightLineEvident;
            chkFreightTaxable.IsChecked = Config.ERP.Syspro.FreightCharges.FreightLine.IsFreightTaxable;
            chkFreightTaxable_Checked(null, null);
            if (Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions == TaxableFreight.AdvancedGeocodes.ToString())
            {
                rbAdvancedGeocodes.IsChecked = true;
            }
            else if (Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions == TaxableFreight.GeoGraphicArea.ToString())
            {
                rbGeoGraphicArea.IsChecked = true;
            }
            else if (Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions == TaxableFreight.BasicTaxSystem.ToString())
            {
                rbBasicTaxSystem.IsChecked = true;
            }
            txtTaxCode.Text = Config.ERP.Syspro.FreightCharges.FreightLine.TaxCode;
            txtTaxArea.Text = Config.ERP.Syspro.FreightCharges.FreightLine.TaxArea;
            txtTaxDefaultValue.Text = Config.ERP.Syspro.FreightCharges.FreightLine.DefaultValue;
            chkGSTReq.IsChecked = Config.ERP.Syspro.FreightCharges.FreightLine.IsGSTReq;
            rbBasicTaxSystem_Checked(null, null);
            txtPricePerShipment.Text = Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerShipment;
            comboxPricePerShipmentIf.SetSelectedItemFromValue(Config.ERP.FreightCharges.HandlingCharges.FixedHandlingShipmentIf);
            txtPricePerPackage.Text = Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerPackage;
            comboxPricePerPackage.SetSelectedItemFromValue(Config.ERP.FreightCharges.HandlingCharges.FixedHanldingPackageIf);
            txtPercentageOfShippingGoods.Text = Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfShippingGoods;
            comboboxPercentageOfShippingGoodsIf.SetSelectedItemFromValue(Config.ERP.FreightCharges.HandlingCharges.VariableHandlingShippingGoodsIf);
            txtPercentageOfFreightCharges.Text = Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfFreightCharges;
            comboboxPercentageOfFreightChargesIf.SetSelectedItemFromValue(Config.ERP.FreightCharges.HandlingCharges.VariableHandlingFreightChargesIf);
            comboboxConditionalHandlingFees.SetSelectedItemFromValue(Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees);
            EnabledDisabledHandlingChargesControls(true);
            if (Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees != null && !string.IsNullOrWhiteSpace(Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees.Trim()))
            {
                EnabledDisabledHandlingChargesControls(false);
            }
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

            chkFreightLineType.IsChecked = Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.IsMiscFreightLine;
            if (Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.IsFixedProductClass)
            {
                ctrlProductClass.rdbtnFixed.IsChecked = true;
                ctrlProductClass.txtFixed.Text = Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.ProductClass;
            }
            else
            {
                ctrlProductClass.rdbtnVariable.IsChecked = true;
                ctrlProductClass.cmbVariable.SetSelectedItemFromValue(Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.ProductClass);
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
            chkFreeFreightWhenShipmentBackorder.IsChecked = Config.ERP.Syspro.FreightCharges.FreeFreight.IsFreeFreightWhenShipmentBackorder;
            chkFreeFreightTakesPrecedence.IsChecked = Config.ERP.FreightCharges.FreeFreight.IsFreeFreightTakesPrecedence;
            chkFreightLineType_Checked(null, null);
        }

        private void SaveSettings()
        {
            if (!Validate()) return;
            Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge = chkFreightCharge.IsChecked.Value;
            Config.ERP.FreightCharges.FreightLine.ERPFreightCharge = comboBoxERPFreightCharge.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.FreightLine.IsERPFreightCost = chkFreightCost.IsChecked.Value;
            Config.ERP.FreightCharges.FreightLine.ERPFreightCost = comboBoxERPFreightCost.GetValueFromSelectedHierarchy();
            Config.ERP.Syspro.FreightCharges.FreightLine.IsFreightLineEvident = chkFreightLineEvident.IsChecked.Value;
            Config.ERP.Syspro.FreightCharges.FreightLine.IsFreightTaxable = chkFreightTaxable.IsChecked.Value;
            Config.ERP.Syspro.FreightCharges.FreightLine.DefaultValue = txtTaxDefaultValue.Text;
            if (chkFreightTaxable.IsChecked.Value)
            {
                if (rbAdvancedGeocodes.IsChecked.Value)
                {
                    Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions = TaxableFreight.AdvancedGeocodes.ToString();
                }
                else if (rbGeoGraphicArea.IsChecked.Value)
                {
                    Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions = TaxableFreight.GeoGraphicArea.ToString();
                    Config.ERP.Syspro.FreightCharges.FreightLine.IsGSTReq = chkGSTReq.IsChecked.Value;
                }
                else if (rbBasicTaxSystem.IsChecked.Value)
                {
                    Config.ERP.Syspro.FreightCharges.FreightLine.TaxableFreightOptions = TaxableFreight.BasicTaxSystem.ToString();
                    Config.ERP.Syspro.FreightCharges.FreightLine.TaxCode = txtTaxCode.Text;
                    Config.ERP.Syspro.FreightCharges.FreightLine.TaxArea = txtTaxArea.Text;
                }
            }
            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerShipment = txtPricePerShipment.Text;
            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingShipmentIf = comboxPricePerShipmentIf.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerPackage = txtPricePerPackage.Text;
            Config.ERP.FreightCharges.HandlingCharges.FixedHanldingPackageIf = comboxPricePerPackage.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfShippingGoods = txtPercentageOfShippingGoods.Text;
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingShippingGoodsIf = comboboxPercentageOfShippingGoodsIf.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfFreightCharges = txtPercentageOfFreightCharges.Text;
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingFreightChargesIf = comboboxPercentageOfFreightChargesIf.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees = comboboxConditionalHandlingFees.GetValueFromSelectedHierarchy();
            string spreadChargesType = "";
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
            Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.IsMiscFreightLine = chkFreightLineType.IsChecked.Value;
            Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.IsFixedProductClass = ctrlProductClass.rdbtnFixed.IsChecked.Value;
            if (ctrlProductClass.rdbtnFixed.IsChecked.Value)
            {
                Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.ProductClass = ctrlProductClass.txtFixed.Text;
            }
            else
            {
                Config.ERP.Syspro.FreightCharges.MultiOrderShipmentsAndLineTypes.ProductClass = ctrlProductClass.cmbVariable.GetValueFromSelectedHierarchy();
            }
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
            Config.ERP.Syspro.FreightCharges.FreeFreight.IsFreeFreightWhenShipmentBackorder = chkFreeFreightWhenShipmentBackorder.IsChecked.Value;
            Config.ERP.FreightCharges.FreeFreight.IsFreeFreightTakesPrecedence = chkFreeFreightTakesPrecedence.IsChecked.Value;
            EvlaViaMessageBox.Show("Freight Charges has saved successfully.");
        }

        private bool Validate()
        {
            if (chkFreightTaxable.IsChecked.Value)
            {
                if (!rbAdvancedGeocodes.IsChecked.Value && !rbBasicTaxSystem.IsChecked.Value && !rbGeoGraphicArea.IsChecked.Value)
                {
                    EvlaViaMessageBox.Show("Please select Taxable Freight option", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
                if (rbBasicTaxSystem.IsChecked.Value)
                {
                    if (txtTaxArea.Text.Trim() == string.Empty)
                    {
                        EvlaViaMessageBox.Show("Please enter Tax Area", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        txtTaxArea.Focus();
                        return false;
                    }
                    else if (txtTaxCode.Text.Trim() == string.Empty)
                    {
                        EvlaViaMessageBox.Show("Please enter Tax Code", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        txtTaxCode.Focus();
                        return false;
                    }
                }
            }
            return true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }
        #endregion

        #region Events

        private void chkFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCharge.IsEnabled = !chkFreightCharge.IsChecked.Value;
            if (chkFreightCharge.IsChecked.Value) comboBoxERPFreightCharge.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge");
        }

        private void chkFreightCost_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCost.IsEnabled = !chkFreightCost.IsChecked.Value;
            if (chkFreightCost.IsChecked.Value) comboBoxERPFreightCost.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentNegotiatedCharge");
        }

        private void chkFreightLineType_Checked(object sender, RoutedEventArgs e)
        {
            ctrlProductClass.IsEnabled = chkFreightLineType.IsChecked.Value;
        }

        private void chkFreightTaxable_Checked(object sender, RoutedEventArgs e)
        {
            rbBasicTaxSystem.IsEnabled = rbGeoGraphicArea.IsEnabled = spGeoGraphicArea.IsEnabled = spTaxSystem.IsEnabled = rbAdvancedGeocodes.IsEnabled = chkFreightTaxable.IsChecked.Value;
            txtTaxDefaultValue.IsEnabled = !chkFreightTaxable.IsChecked.Value;
            if (rbAdvancedGeocodes.IsChecked.Value || rbGeoGraphicArea.IsChecked.Value)
            {
                spTaxSystem.IsEnabled = false;
            }
            if (rbAdvancedGeocodes.IsChecked.Value || rbBasicTaxSystem.IsChecked.Value)
            {
                spGeoGraphicArea.IsEnabled = false;
            }
        }

        private void rbBasicTaxSystem_Checked(object sender, RoutedEventArgs e)
        {
            spTaxSystem.IsEnabled = rbBasicTaxSystem.IsChecked.Value && chkFreightTaxable.IsChecked.Value;
        }

        private void RbGeoGraphicArea_Checked(object sender, RoutedEventArgs e)
        {
            spGeoGraphicArea.IsEnabled = rbGeoGraphicArea.IsChecked.Value && chkFreightTaxable.IsChecked.Value;
        }
        #endregion
    }
}
