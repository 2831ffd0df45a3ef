using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;


namespace EvlaVia.UI.Controls.Configuration.ERP.Prinetra
{
    /// <summary>
    /// Interaction logic for FreightChargesControl.xaml
    /// </summary>
    public partial class FreightChargesControl : UserControl
    {
        private Image img = new Image();

        public FreightChargesControl()
        {
            InitializeComponent();
        }

        #region Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (comboboxConditionalHandlingFees.FindName("comboBox") as ComboBoxTreeView).OnTreeViewClicked += FreightChargesControl_OnTreeViewClicked;
            
            Window wnd = Window.GetWindow(this);
            Label lblPageTitle = wnd.FindName("lblPageTitle") as Label;

            img = wnd.FindName("btnSave") as Image;

            this.img.Visibility = Visibility.Visible;
            this.img.MouseDown += Img_MouseDown;
            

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
            txtPercentageOfFreightCharges.IsEnabled = comboboxPercentageOfFreightChargesIf.IsEnabled = comboboxPercentageOfShippingGoodsIf.IsEnabled = txtPercentageOfShippingGoods.IsEnabled = comboxPricePerPackage.IsEnabled = txtPricePerPackage.IsEnabled = comboxPricePerShipmentIf.IsEnabled = txtPricePerShipment.IsEnabled = isEnabled;

        }

        #endregion Events

        #region MultiConfig

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow wnd = new PasswordProtectionWindow("CustomerCofig");
                if (!wnd.ShowDialog().Value) return;
            }

            SaveSettings();
        }

        #endregion MultiConfig

        #region Methods

        private void LoadSettings()
        {
            comboxPricePerShipmentIf.IsDisplayFormulaOnly = comboxPricePerPackage.IsDisplayFormulaOnly = comboboxPercentageOfShippingGoodsIf.IsDisplayFormulaOnly = comboboxPercentageOfFreightChargesIf.IsDisplayFormulaOnly = comboboxConditionalHandlingFees.IsDisplayFormulaOnly = comboboxCondition1.IsDisplayFormulaOnly = true;
            comboxPricePerShipmentIf.FormulaReturnType = comboxPricePerPackage.FormulaReturnType = comboboxPercentageOfShippingGoodsIf.FormulaReturnType = comboboxPercentageOfFreightChargesIf.FormulaReturnType =  comboboxCondition1.FormulaReturnType = typeof(bool);
            comboBoxERPFreightCost.FormulaReturnType = comboBoxERPFreightCharge.FormulaReturnType = ctrlOrderedGoodsValue.cmbVariable.FormulaReturnType = typeof(double);

            comboxPricePerShipmentIf.Bind();
            comboxPricePerPackage.Bind();
            comboboxPercentageOfShippingGoodsIf.Bind();
            comboboxPercentageOfFreightChargesIf.Bind();
            comboboxConditionalHandlingFees.Bind();
            comboboxCondition1.Bind();
            comboBoxERPFreightCost.Bind();
            comboBoxERPFreightCharge.Bind();
            ctrlOrderedGoodsValue.cmbVariable.Bind();
            
            chkFreightCharge.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge;
            comboBoxERPFreightCharge.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCharge);
            chkFreightCost.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCost;
            comboBoxERPFreightCost.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCost);
            chkFreightTaxable_Checked(null,null);
            rbBasicTaxSystem_Checked(null,null);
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
            chkFreightLineType_Checked(null,null);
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


            string spereadChargeType = "";
            if (rdbtnApplyFreightChargesToParentOrder.IsChecked.Value)
            {
                spereadChargeType = SpreadChargesType.FreightChargesToParentOrder.ToString();
            }
            else if (rdbtnDivideFreightChargesByOrderValue.IsChecked.Value)
            {
                spereadChargeType = SpreadChargesType.DivideFreightChargesByOrder.ToString();
            }
            else if (rdbtnDivideFreightChargesByWeight.IsChecked.Value)
            {
                spereadChargeType = SpreadChargesType.DivideFreightChargesByWeight.ToString();
            }
            else if (rdbtnDivideFreightChargesEqually.IsChecked.Value)
            {
                spereadChargeType = SpreadChargesType.DivideFreightChargesEqually.ToString();
            }

            Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType = spereadChargeType;
                        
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
        #endregion Methods

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= Img_MouseDown;
        }

        private void chkFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCharge.IsEnabled = !(bool)chkFreightCharge.IsChecked;
            if (chkFreightCharge.IsChecked.Value)
            {
                comboBoxERPFreightCharge.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge");
            }
        }

        private void chkFreightCost_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCost.IsEnabled = !(bool)chkFreightCost.IsChecked;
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
