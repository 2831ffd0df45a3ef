using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Windows.Input;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.Configuration;
using EvlaVia.Common.Enums;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix.WebService
{
    /// <summary>
    /// Interaction logic for FreightChargesControl.xaml
    /// </summary>
    public partial class FreightChargesControl : UserControl
    {
        private AdornedControl loadingControl = new AdornedControl();
        private Image img = new Image();

        public FreightChargesControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);

            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            img = window.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;

            lblPageTitle.Content = "Freight Charges";

            LoadSettings();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SaveSettings();
        }

        private void LoadSettings()
        {
            comboBoxERPFreightCharge.FormulaReturnType = comboBoxERPFreightCost.FormulaReturnType = typeof(Double);
            comboBoxERPFreightCost.Bind();
            comboBoxERPFreightCharge.Bind();

            this.ctrlAssignedOrderFreightChargeCode.SetTextBoxMaxLength(4);
            this.ctrlAssignedShipmentFreightChargeCode.SetTextBoxMaxLength(4);

            this.chkFreightCharge.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge;
            this.comboBoxERPFreightCharge.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCharge);
            this.chkFreightCost.IsChecked = Config.ERP.FreightCharges.FreightLine.IsERPFreightCost;
            this.comboBoxERPFreightCost.SetSelectedItemFromValue(Config.ERP.FreightCharges.FreightLine.ERPFreightCost);

            if (Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge == FreightCharge.Order.ToString())
            {
                this.rbOrder.IsChecked = true;
            }
            else if (Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge == FreightCharge.Shipment.ToString())
            {
                this.rbShipment.IsChecked = true;
            }

            this.rbFreightCharge_Checked(null, null);
            this.chkUpdateExistingOrderFreightCharge.IsChecked = Config.ERP.Brironix.FreightCharges.FreightLine.IsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen;

            if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.FreightChargesToParentOrder.ToString())
            {
                this.rdbtnApplyFreightChargesToParentOrder.IsChecked = true;
            }
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.DivideFreightChargesByOrder.ToString())
            {
                this.rdbtnDivideFreightChargesByOrderValue.IsChecked = true;
            }
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.DivideFreightChargesByWeight.ToString())
            {
                this.rdbtnDivideFreightChargesByWeight.IsChecked = true;
            }
            else if (Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType == SpreadChargesType.DivideFreightChargesEqually.ToString())
            {
                this.rdbtnDivideFreightChargesEqually.IsChecked = true;
            }

            if (Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedOrderFreightChargeCode)
            {
                this.ctrlAssignedOrderFreightChargeCode.rdbtnFixed.IsChecked = true;
                this.ctrlAssignedOrderFreightChargeCode.txtFixed.Text = Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode;
            }
            else
            {
                this.ctrlAssignedOrderFreightChargeCode.rdbtnVariable.IsChecked = true;
                this.ctrlAssignedOrderFreightChargeCode.cmbVariable.SetSelectedItemFromValue(Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode);
            }

            if (Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedShipmentFreightChargeCode)
            {
                this.ctrlAssignedShipmentFreightChargeCode.rdbtnFixed.IsChecked = true;
                this.ctrlAssignedShipmentFreightChargeCode.txtFixed.Text = Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode;
            }
            else
            {
                this.ctrlAssignedShipmentFreightChargeCode.rdbtnVariable.IsChecked = true;
                this.ctrlAssignedShipmentFreightChargeCode.cmbVariable.SetSelectedItemFromValue(Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode);
            }
        }

        private void SaveSettings()
        {
            BackgroundWorker bgWorker = new BackgroundWorker();
            bgWorker.DoWork += new DoWorkEventHandler(SaveSettings_DoWork);
            bgWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((o, ea) =>
            {
                this.loadingControl.IsAdornerVisible = false;
                this.spFreightCharge.IsEnabled = true;
            });

            this.loadingControl.IsAdornerVisible = true;
            this.spFreightCharge.IsEnabled = false;
            bgWorker.RunWorkerAsync();
        }

        private void SaveSettings_DoWork(object sender, DoWorkEventArgs e)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                Config.ERP.FreightCharges.FreightLine.IsERPFreightCharge = this.chkFreightCharge.IsChecked.Value;
                Config.ERP.FreightCharges.FreightLine.ERPFreightCharge = this.comboBoxERPFreightCharge.GetValueFromSelectedHierarchy();
                Config.ERP.FreightCharges.FreightLine.IsERPFreightCost = this.chkFreightCost.IsChecked.Value;
                Config.ERP.FreightCharges.FreightLine.ERPFreightCost = this.comboBoxERPFreightCost.GetValueFromSelectedHierarchy();

                if (this.rbOrder.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge = FreightCharge.Order.ToString();
                }
                else if (this.rbShipment.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightLine.FreightCharge = FreightCharge.Shipment.ToString();
                }

                Config.ERP.Brironix.FreightCharges.FreightLine.IsUpdateExisitngOrderFrieghtChargeIfOrderIsChosen = this.chkUpdateExistingOrderFreightCharge.IsChecked.Value;

                if (this.ctrlAssignedOrderFreightChargeCode.rdbtnFixed.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedOrderFreightChargeCode = true;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode = this.ctrlAssignedOrderFreightChargeCode.txtFixed.Text;
                }
                else
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedOrderFreightChargeCode = false;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedOrderFreightChargeCode = this.ctrlAssignedOrderFreightChargeCode.cmbVariable.GetValueFromSelectedHierarchy();
                }

                if (this.ctrlAssignedShipmentFreightChargeCode.rdbtnFixed.IsChecked.Value)
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedShipmentFreightChargeCode = true;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode = this.ctrlAssignedShipmentFreightChargeCode.txtFixed.Text;
                }
                else
                {
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.IsFixedAssignedShipmentFreightChargeCode = false;
                    Config.ERP.Brironix.FreightCharges.FreightChargeCodeIdentification.AssignedShipmentFreightChargeCode = this.ctrlAssignedShipmentFreightChargeCode.cmbVariable.GetValueFromSelectedHierarchy();
                }

                string strSelectedSpreadChargesType = "";

                if (this.rdbtnApplyFreightChargesToParentOrder.IsChecked.Value)
                {
                    strSelectedSpreadChargesType = SpreadChargesType.FreightChargesToParentOrder.ToString();
                }
                else if (this.rdbtnDivideFreightChargesByOrderValue.IsChecked.Value)
                {
                    strSelectedSpreadChargesType = SpreadChargesType.DivideFreightChargesByOrder.ToString();
                }
                else if (this.rdbtnDivideFreightChargesByWeight.IsChecked.Value)
                {
                    strSelectedSpreadChargesType = SpreadChargesType.DivideFreightChargesByWeight.ToString();
                }
                else if (this.rdbtnDivideFreightChargesEqually.IsChecked.Value)
                {
                    strSelectedSpreadChargesType = SpreadChargesType.DivideFreightChargesEqually.ToString();
                }

                Config.ERP.FreightCharges.MultiOrderShipmentsAndLineTypes.SpreadChargesType = strSelectedSpreadChargesType;

                EvlaViaMessageBox.Show("Freight Charges has saved successfully.");
            }));
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= Img_MouseDown;
        }

        private void chkFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
            this.comboBoxERPFreightCharge.IsEnabled = !this.chkFreightCharge.IsChecked.Value;

            if (this.chkFreightCharge.IsChecked.Value)
            {
                this.comboBoxERPFreightCharge.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge");
            }
        }

        private void chkFreightCost_Checked(object sender, RoutedEventArgs e)
        {
            this.comboBoxERPFreightCost.IsEnabled = !this.chkFreightCost.IsChecked.Value;

            if (this.chkFreightCost.IsChecked.Value)
            {
                this.comboBoxERPFreightCost.SetSelectedItemFromValue("EvlaVia.ShipResult.ShipmentInformation.ShipmentNegotiatedCharge");
            }
        }

        private void rbFreightCharge_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void chkFreightLineEvident_Checked(object sender, RoutedEventArgs e)
        {
        }
        
    }
}
