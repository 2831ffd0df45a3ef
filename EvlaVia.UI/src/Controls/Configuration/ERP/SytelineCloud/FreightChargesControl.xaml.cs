using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Helpers;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.SytelineCloud
{
    /// <summary>
    /// Interaction logic for FreightChargesControl.xaml
    /// </summary>
    public partial class FreightChargesControl : UserControl
    {
        Image img = new Image();
        public FreightChargesControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (comboboxConditionalHandlingFees.FindName("comboBox") as ComboBoxTreeView).OnTreeViewClicked += FreightChargesControl_OnTreeViewClicked;

            Window currentWindow = System.Windows.Window.GetWindow(this);
            Label lblPageTitle = currentWindow.FindName("lblPageTitle") as Label;
            img = currentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Freight Charge Setup";
            LoadSettings();
        }

        private void FreightChargesControl_OnTreeViewClicked(object sender, RoutedEventArgs e)
        {
            EnabledDisabledHandlingChargesControls(true);
            ComboBoxTreeView comboBoxTreeView = sender as ComboBoxTreeView;
            if (comboBoxTreeView.SelectedItem != null && (comboBoxTreeView.SelectedItem as SomeHierarchyViewModel).Children == null && (comboBoxTreeView.SelectedItem as SomeHierarchyViewModel).DisplayValuePath.Trim() != string.Empty)
            {
                EnabledDisabledHandlingChargesControls(false);
            }
        }

        private void EnabledDisabledHandlingChargesControls(bool isEnabled)
        {
            this.txtPricePerShipment.IsEnabled = this.comboxPricePerShipmentIf.IsEnabled = this.txtPricePerPackage.IsEnabled = this.comboxPricePerPackage.IsEnabled = this.txtPercentageOfShippingGoods.IsEnabled = this.comboboxPercentageOfShippingGoodsIf.IsEnabled = this.txtPercentageOfFreightCharges.IsEnabled = this.comboboxPercentageOfFreightChargesIf.IsEnabled = isEnabled;
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var messageBoxResult = EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine + Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);

                if (messageBoxResult != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if ((bool)!passwordProtectionWindow.ShowDialog())
                {
                    return;
                }
            }

            SaveSettings();
        }

        private void LoadSettings()
        {
            comboxPricePerShipmentIf.IsDisplayFormulaOnly = comboxPricePerPackage.IsDisplayFormulaOnly = comboboxPercentageOfShippingGoodsIf.IsDisplayFormulaOnly = comboboxPercentageOfFreightChargesIf.IsDisplayFormulaOnly = comboboxConditionalHandlingFees.IsDisplayFormulaOnly = comboboxCondition1.IsDisplayFormulaOnly = true;

            comboxPricePerShipmentIf.FormulaReturnType = comboxPricePerPackage.FormulaReturnType = comboboxPercentageOfShippingGoodsIf.FormulaReturnType = comboboxPercentageOfFreightChargesIf.FormulaReturnType = comboboxCondition1.FormulaReturnType = typeof(bool);
            comboBoxERPFreightCharge.FormulaReturnType = comboBoxERPFreightCost.FormulaReturnType = typeof(double);

            comboxPricePerShipmentIf.Bind();
            comboxPricePerPackage.Bind();
            comboboxPercentageOfShippingGoodsIf.Bind();
            comboboxPercentageOfFreightChargesIf.Bind();
            comboboxConditionalHandlingFees.Bind();
            comboboxCondition1.Bind();
            comboBoxERPFreightCost.Bind();
            comboBoxERPFreightCharge.Bind();

            chkFreightCharge.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge;
            comboBoxERPFreightCharge.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCharge);
            chkFreightCost.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCost;
            comboBoxERPFreightCost.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCost);

            chkFreightTaxable_Checked(null, null);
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

            chkFreightLineType_Checked(null, null);
        }

        private void SaveSettings()
        {
            if (!Validate())
            {
                return;
            }

            Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge = chkFreightCharge.IsChecked.Value;
            Config.ERP.FreightCharges.FreightLine.ERPFreightCharge = comboBoxERPFreightCharge.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.FreightLine.IsERPFreightCost = chkFreightCost.IsChecked.Value;
            Config.ERP.FreightCharges.FreightLine.ERPFreightCost = comboBoxERPFreightCost.GetValueFromSelectedHierarchy();

            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerShipment = txtPricePerShipment.Text;
            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingShipmentIf = comboxPricePerShipmentIf.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerPackage = txtPricePerPackage.Text;
            Config.ERP.FreightCharges.HandlingCharges.FixedHanldingPackageIf = comboxPricePerPackage.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfShippingGoods = txtPercentageOfShippingGoods.Text;
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingShippingGoodsIf = comboboxPercentageOfShippingGoodsIf.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfFreightCharges = txtPercentageOfFreightCharges.Text;
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingFreightChargesIf = comboboxPercentageOfFreightChargesIf.GetValueFromSelectedHierarchy();
            Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees = comboboxConditionalHandlingFees.GetValueFromSelectedHierarchy();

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
        }

        private bool Validate()
        {
            return true;
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        private void chkFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCharge.IsEnabled = !chkFreightCharge.IsChecked.Value;
            if (chkFreightCharge.IsChecked.Value)
            {
                comboBoxERPFreightCharge.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge");
            }
        }

        private void chkFreightCost_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCost.IsEnabled = !chkFreightCost.IsChecked.Value;

            if (chkFreightCost.IsChecked.Value)
            {
                comboBoxERPFreightCost.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentNegotiatedCharge");
            }
        }

        private void chkFreightLineType_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void chkFreightTaxable_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void rbBasicTaxSystem_Checked(object sender, RoutedEventArgs e)
        {

        }
    }
}
