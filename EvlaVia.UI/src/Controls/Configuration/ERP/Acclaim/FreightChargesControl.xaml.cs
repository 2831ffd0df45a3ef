using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Acclaim
{
    /// <summary>
    /// Interaction logic for FreightChargesControl.xaml
    /// </summary>
    public partial class FreightChargesControl : UserControl
    {
        /// <summary>
        /// The save image of the parent window.
        /// </summary>
        private Image img = new Image();

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FreightChargesControl" /> class.
        /// </summary>
        public FreightChargesControl()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// The <c>UserControl_Loaded</c> occurs after the control has been loaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The parameter of type <see cref="RoutedEventArgs" />.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            (comboboxConditionalHandlingFees.FindName("comboBox") as ComboBoxTreeView).OnTreeViewClicked += FreightChargesControl_OnTreeViewClicked;
            var parentWindow = Window.GetWindow(this);
            var lblTitle = parentWindow.FindName("lblPageTitle") as Label;
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;
            lblTitle.Content = "Freight Charge Setup";
            LoadSettings();
        }

        /// <summary>
        /// Freights the charges control on tree view clicked.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void FreightChargesControl_OnTreeViewClicked(object sender, RoutedEventArgs e)
        {
            EnabledDisabledHandlingChargesControls(true);
            var cmbxMappingAddressTreeView = sender as ComboBoxTreeView;
            if (cmbxMappingAddressTreeView.SelectedItem != null && (cmbxMappingAddressTreeView.SelectedItem as SomeHierarchyViewModel).Children == null
                && (cmbxMappingAddressTreeView.SelectedItem as SomeHierarchyViewModel).DisplayValuePath.Trim() != string.Empty)
            {
                EnabledDisabledHandlingChargesControls(false);
            }
        }

        /// <summary>
        /// Enableds the disabled handling charges controls.
        /// </summary>
        /// <param name="isEnabled">if set to <c>true</c> [is enabled].</param>
        private void EnabledDisabledHandlingChargesControls(bool isEnabled)
        {
            txtPricePerShipment.IsEnabled = comboxPricePerShipmentIf.IsEnabled = txtPricePerPackage.IsEnabled = comboxPricePerPackage.IsEnabled = txtPercentageOfShippingGoods.IsEnabled = comboboxPercentageOfShippingGoodsIf.IsEnabled = txtPercentageOfFreightCharges.IsEnabled = comboboxPercentageOfFreightChargesIf.IsEnabled = isEnabled;
        }

        /// <summary>
        /// Handles the MouseDown event of the Img control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            if (!Config.IsConfigurationAccess)
            {
                var passwordProtectionWindow = new Windows.PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }
            SaveSettings();
        }

        #endregion Events

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            comboxPricePerShipmentIf.IsDisplayFormulaOnly = comboxPricePerPackage.IsDisplayFormulaOnly = comboboxPercentageOfShippingGoodsIf.IsDisplayFormulaOnly = comboboxPercentageOfFreightChargesIf.IsDisplayFormulaOnly = comboboxConditionalHandlingFees.IsDisplayFormulaOnly = comboboxCondition1.IsDisplayFormulaOnly = true;

            comboxPricePerShipmentIf.FormulaReturnType =
            comboxPricePerPackage.FormulaReturnType =
            comboboxPercentageOfShippingGoodsIf.FormulaReturnType =
            comboboxPercentageOfFreightChargesIf.FormulaReturnType =
            comboboxCondition1.FormulaReturnType = typeof(bool);

            comboBoxERPFreightCost.FormulaReturnType =
                comboBoxERPFreightCharge.FormulaReturnType = typeof(double);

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

        /// <summary>
        /// Saves the settings.
        /// </summary>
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
            string strSpreadChargesType = "";
            if (rdbtnApplyFreightChargesToParentOrder.IsChecked.Value)
            {
                strSpreadChargesType = SpreadChargesType.FreightChargesToParentOrder.ToString();
            }
            else if (rdbtnDivideFreightChargesByOrderValue.IsChecked.Value)
            {
                strSpreadChargesType = SpreadChargesType.DivideFreightChargesByOrder.ToString();
            }
            else if (rdbtnDivideFreightChargesByWeight.IsChecked.Value)
            {
                strSpreadChargesType = SpreadChargesType.DivideFreightChargesByWeight.ToString();
            }
            else if (rdbtnDivideFreightChargesEqually.IsChecked.Value)
            {
                strSpreadChargesType = SpreadChargesType.DivideFreightChargesEqually.ToString();
            }

            Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType = strSpreadChargesType;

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

        /// <summary>
        /// Validates this instance.
        /// </summary>
        /// <returns>A <see cref="bool"/> value indicating whether this instance is validate.</returns>
        private bool Validate()
        {
            return true;
        }

        /// <summary>
        /// The <c>UserControl_Unloaded</c> occurs after the control has been unloaded.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The parameter of type <see cref="RoutedEventArgs" />.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        /// <summary>
        /// The <c>chkFreightCharge_Checked</c> occurs after the checkbox has been checked/unchecked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The parameter of type <see cref="RoutedEventArgs" />.</param>
        private void chkFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCharge.IsEnabled = !chkFreightCharge.IsChecked.Value;
            if (chkFreightCharge.IsChecked.Value)
            {
                comboBoxERPFreightCharge.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge");
            }
        }

        /// <summary>
        /// The <c>chkFreightCost_Checked</c> occurs after the checkbox has been checked/unchecked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The parameter of type <see cref="RoutedEventArgs" />.</param>
        private void chkFreightCost_Checked(object sender, RoutedEventArgs e)
        {
            comboBoxERPFreightCost.IsEnabled = !chkFreightCost.IsChecked.Value;
            if (chkFreightCost.IsChecked.Value)
            {
                comboBoxERPFreightCost.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentNegotiatedCharge");
            }
        }

        /// <summary>
        /// The <c>chkFreightLineType_Checked</c> occurs after the checkbox has been checked/unchecked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The parameter of type <see cref="RoutedEventArgs" />.</param>
        private void chkFreightLineType_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The <c>chkFreightTaxable_Checked</c> occurs after the checkbox has been checked/unchecked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The parameter of type <see cref="RoutedEventArgs" />.</param>
        private void chkFreightTaxable_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// The <c>rbBasicTaxSystem_Checked</c> occurs after the checkbox has been checked/unchecked.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The parameter of type <see cref="RoutedEventArgs" />.</param>
        private void rbBasicTaxSystem_Checked(object sender, RoutedEventArgs e)
        {
        }
    }
}
