using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;

namespace EvlaVia.UI.Controls.Configuration.ERP.Syteline
{
    /// <summary>
    /// Interaction logic for FreightChargesControl.xaml
    /// </summary>
    public partial class FreightChargesControl : UserControl
    {
        private Image img = new Image();
        #region Constructor
        public FreightChargesControl()
        {
            InitializeComponent();
        } 
        #endregion

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (comboboxConditionalHandlingFees.FindName("comboBox") as ComboBoxTreeView).OnTreeViewClicked += FreightChargesControl_OnTreeViewClicked;
            Window parentWindow = Window.GetWindow(this);

            //Window Title
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Freight Charge Setup";

            LoadSettings();
        }

        private void FreightChargesControl_OnTreeViewClicked(object sender, RoutedEventArgs e)
        {
            this.EnabledDisabledHandlingChargesControls(true);
            var control = sender as ComboBoxTreeView;
            if (control.SelectedItem != null && (control.SelectedItem as SomeHierarchyViewModel).Children == null)
            {
                if ((control.SelectedItem as SomeHierarchyViewModel).DisplayValuePath.Trim() != string.Empty)
                {
                    this.EnabledDisabledHandlingChargesControls(false);
                }
            }
        }

        private void EnabledDisabledHandlingChargesControls(bool isEnabled)
        {
            txtPricePerShipment.IsEnabled =comboxPricePerShipmentIf.IsEnabled =
                 txtPricePerPackage.IsEnabled =comboxPricePerPackage.IsEnabled=
                txtPercentageOfShippingGoods.IsEnabled = comboboxPercentageOfShippingGoodsIf.IsEnabled=
            txtPercentageOfFreightCharges.IsEnabled =comboboxPercentageOfFreightChargesIf.IsEnabled= isEnabled;
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?",
        "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow window = new PasswordProtectionWindow("CustomerCofig");
                if (!window.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
        }

        #region Private Methods       

        private void LoadSettings()
        {
            comboxPricePerShipmentIf.IsDisplayFormulaOnly = comboxPricePerPackage.IsDisplayFormulaOnly = comboboxPercentageOfShippingGoodsIf.IsDisplayFormulaOnly =
                comboboxPercentageOfFreightChargesIf.IsDisplayFormulaOnly = comboboxConditionalHandlingFees.IsDisplayFormulaOnly =
                comboboxCondition1.IsDisplayFormulaOnly =true;

            comboxPricePerShipmentIf.FormulaReturnType = comboxPricePerPackage.FormulaReturnType =
                comboboxPercentageOfShippingGoodsIf.FormulaReturnType =
                comboboxPercentageOfFreightChargesIf.FormulaReturnType = comboboxCondition1.FormulaReturnType = typeof(bool);
            comboBoxERPFreightCost.FormulaReturnType=comboBoxERPFreightCharge.FormulaReturnType = typeof(double);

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
            if (Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees != null && Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees.Trim().Length != 0)
            {
                this.EnabledDisabledHandlingChargesControls(false);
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
            if (!this.Validate())
            {
                return;
            }
            //Freight Charge
            Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge = chkFreightCharge.IsChecked.Value;
            Config.ERP.FreightCharges.FreightLine.ERPFreightCharge = comboBoxERPFreightCharge.GetValueFromSelectedHierarchy();

            //Freight Cost
            Config.ERP.FreightCharges.FreightLine.IsERPFreightCost = chkFreightCost.IsChecked.Value;
            Config.ERP.FreightCharges.FreightLine.ERPFreightCost = comboBoxERPFreightCost.GetValueFromSelectedHierarchy();


            //Handling Charges            

            //Fixed Hanlding Charge
            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerShipment = txtPricePerShipment.Text;
            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingShipmentIf = comboxPricePerShipmentIf.GetValueFromSelectedHierarchy();

            Config.ERP.FreightCharges.HandlingCharges.FixedHandlingPricePerPackage = txtPricePerPackage.Text;
            Config.ERP.FreightCharges.HandlingCharges.FixedHanldingPackageIf = comboxPricePerPackage.GetValueFromSelectedHierarchy();

            //Variable Handling Charge
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfShippingGoods = txtPercentageOfShippingGoods.Text;
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingShippingGoodsIf = comboboxPercentageOfShippingGoodsIf.GetValueFromSelectedHierarchy();

            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingPercentageOfFreightCharges = txtPercentageOfFreightCharges.Text;
            Config.ERP.FreightCharges.HandlingCharges.VariableHandlingFreightChargesIf = comboboxPercentageOfFreightChargesIf.GetValueFromSelectedHierarchy();

            Config.ERP.FreightCharges.HandlingCharges.ConditionalHandlingFees = comboboxConditionalHandlingFees.GetValueFromSelectedHierarchy();

            //Multi Order Shipment
            string str = "";
            if (rdbtnApplyFreightChargesToParentOrder.IsChecked.Value)
            {
                str = SpreadChargesType.FreightChargesToParentOrder.ToString();
            }
            else if (rdbtnDivideFreightChargesByOrderValue.IsChecked.Value)
            {
                str = SpreadChargesType.DivideFreightChargesByOrder.ToString();
            }
            else if (rdbtnDivideFreightChargesByWeight.IsChecked.Value)
            {
                str = SpreadChargesType.DivideFreightChargesByWeight.ToString();
            }
            else if (rdbtnDivideFreightChargesEqually.IsChecked.Value)
            {
                str = SpreadChargesType.DivideFreightChargesEqually.ToString();
            }
            Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType = str;

            //Free Freight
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
        #endregion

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
