#region USING DIRECTIVES

using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

#endregion

namespace EvlaVia.UI.Controls.Configuration.Carrier.SwanLeap
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        #region PUBLIC MEMBERS
        #endregion

        #region PRIVATE MEMBERS

        private Shared.LoadingControl.AdornedControl loadingControl = new Shared.LoadingControl.AdornedControl();
        private Image img = new Image();
        #endregion

        #region EVENT HANDLERS

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            //Set the title
            Window parent = Window.GetWindow(this);
            Label lblPageTitle = parent.FindName("lblPageTitle") as Label;
            loadingControl = parent.FindName("loadingControl") as Shared.LoadingControl.AdornedControl;
            img = parent.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += GeneralSetupControl_MouseDown;
            lblPageTitle.Content = "General Setup";

            LoadSettings();            
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            List<string> values = new List<string>();
            values.Add("50");
            values.Add("55");
            values.Add("60");
            values.Add("65");
            values.Add("70");
            values.Add("77.5");
            values.Add("85");
            values.Add("92.5");
            values.Add("100");
            values.Add("110");
            values.Add("125");
            values.Add("150");
            values.Add("175");
            values.Add("200");
            values.Add("250");
            values.Add("300");
            values.Add("400");
            values.Add("500");
            cbxFreightClass.StaticValuesList = values;
            cbxFreightClass.DetailObjectType = "OrderDetail";
            cbxFreightClass.Bind();

            cbxConsolidationClass.IsDisplayStaticValues = false;
            cbxConsolidationClass.DetailObjectType = "OrderDetail";
            cbxConsolidationClass.Bind();

            cbxNMFC.IsDisplayStaticValues = false;
            cbxNMFC.DetailObjectType = "OrderDetail";
            cbxNMFC.Bind();

            List<string> timeValues = new List<string>();
            for (int hour = 0; hour < 24; hour++)
            {
                for (int minute = 0; minute < 60; minute += 15)
                {
                    timeValues.Add(hour.ToString("D2") + ":" + minute.ToString("D2"));
                }
            }

            cmbOpeningTime.ItemsSource = timeValues;
            cmbClosingTime.ItemsSource = timeValues;
            cmbPickUpTime.ItemsSource = timeValues;

            if (Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription)
            {
                ctrlGoodsDescription.rdbtnFixed.IsChecked = true;
                ctrlGoodsDescription.txtFixed.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.GoodsDescription;
            }
            else
            {
                ctrlGoodsDescription.rdbtnVariable.IsChecked = true;
                ctrlGoodsDescription.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.GoodsDescription);
            }

            if (Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsFixedCustomerPO)
            {
                ctrlCustomerPONumber.rdbtnFixed.IsChecked = true;
                ctrlCustomerPONumber.txtFixed.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.CustomerPO;
            }
            else
            {
                ctrlCustomerPONumber.rdbtnVariable.IsChecked = true;
                ctrlCustomerPONumber.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.CustomerPO);
            }
            cbxFreightClass.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.FreightClass);
            cbxNMFC.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.NMFCSubClass);
            txtLbs.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.PalletWeight;
            txtWidth.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.Width;
            txtHeight.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.Height;
            txtLength.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.Length;
            chkPrintLabels.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsPrintLabel;
            cmbQty.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.QtyPallet;
            chkOrderWeight.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsUseOrderWeight;
            if (Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.OrderLineItems.ToString())
            {
                rdClassNotAssignedByLineItem.IsChecked = true;
            }
            else if (Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.LTLCommodities == SwanLeapCommodities.ConsolidateByClass.ToString())
            {
                rdConsolidateByClass.IsChecked = true;
                cbxConsolidationClass.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.ConsolidationClass);
            }

            /// API Options Tab
            txtApiKey.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.ApiKey;
            cmbEquipmentType.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.EquipmentType;
            cmbPackageType.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.PackageType;
            cbxBillingId.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.BillingID);
            if (Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode == SwanLeapShipmentMode.Live.ToString())
            {
                rdbtnLive.IsChecked = true;
            }
            else if (Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode == SwanLeapShipmentMode.Test.ToString())
            {
                rdbtnSandbox.IsChecked = true;
            }
            chkHighlightSODirectedCarrier.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsHighlightSODirectedCarrier;
            chkCreateLoadPendingStatus.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsCreateLoadPendingStatus;
            chkPrintBOL.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsPrintBOL;
            chkDisplayLineItems.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsDisplayLineItems;
            chkWaitForDispatch.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsWaitForDispatch;
            cmbSec.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Sec;
            chkExpandOrigin.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsExpandOrigin;
            chkExpandDestination.IsChecked = Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsExpandDestination;

            /// Instructions Tab
            if (Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.IsFixedHandling)
            {
                ctrlHandling.rdbtnFixed.IsChecked = true;
                ctrlHandling.txtFixed.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Handling;
            }
            else
            {
                ctrlHandling.rdbtnVariable.IsChecked = true;
                ctrlHandling.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Handling);
            }
            if (Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.IsFixedDelivery)
            {
                ctrlDelivery.rdbtnFixed.IsChecked = true;
                ctrlDelivery.txtFixed.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Delivery;
            }
            else
            {
                ctrlDelivery.rdbtnVariable.IsChecked = true;
                ctrlDelivery.cmbVariable.SetSelectedItemFromValue(Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Delivery);
            }

            /// Docks Tab
            txtName.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.Name;
            cmbOpeningTime.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.OpeningTime;
            cmbClosingTime.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.ClosingTime;
            cmbPickUpTime.Text = Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.PickUpTime;
        }

        void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Config.License.CustomerPC.ConfigMode != Common.Enums.ConfigMode.PC.ToString())
            {
                MessageBoxResult result = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            SaveSettings();
        }

        /// <summary>
        /// Saves the settings.
        /// </summary>
        private void SaveSettings()
        {
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsFixedGoodsDescription = ctrlGoodsDescription.rdbtnFixed.IsChecked.Value;
            if (ctrlGoodsDescription.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.GoodsDescription = ctrlGoodsDescription.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsFixedCustomerPO = ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value;
            if (ctrlCustomerPONumber.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.CustomerPO = ctrlCustomerPONumber.cmbVariable.GetValueFromSelectedHierarchy();
            }

            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.PalletWeight = txtLbs.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.Width = txtWidth.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.Height = txtHeight.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.Length = txtLength.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsPrintLabel = (bool)chkPrintLabels.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.QtyPallet = cmbQty.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.IsUseOrderWeight = (bool)chkOrderWeight.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.FreightClass = cbxFreightClass.GetValueFromSelectedHierarchy();
            Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.NMFCSubClass = cbxNMFC.GetValueFromSelectedHierarchy();            
            if ((bool)rdClassNotAssignedByLineItem.IsChecked)
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.LTLCommodities = SwanLeapCommodities.OrderLineItems.ToString();
            }
            else if ((bool)rdConsolidateByClass.IsChecked)
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.LTLCommodities = SwanLeapCommodities.ConsolidateByClass.ToString();
                Config.Carrier.SwanLeapLTL.GeneralSetup.ShipmentOptions.ConsolidationClass = cbxConsolidationClass.GetValueFromSelectedHierarchy();
            }

            /// API Options Tab
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.ApiKey = txtApiKey.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.EquipmentType = cmbEquipmentType.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.PackageType = cmbPackageType.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.BillingID = cbxBillingId.GetValueFromSelectedHierarchy();
            if ((bool)rdbtnLive.IsChecked)
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode = SwanLeapShipmentMode.Live.ToString();
            }
            else
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Mode = SwanLeapShipmentMode.Test.ToString();
            }
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsHighlightSODirectedCarrier = (bool)chkHighlightSODirectedCarrier.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsCreateLoadPendingStatus = (bool)chkCreateLoadPendingStatus.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsPrintBOL = (bool)chkPrintBOL.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsDisplayLineItems = (bool)chkDisplayLineItems.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsWaitForDispatch = (bool)chkWaitForDispatch.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.Sec = cmbSec.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsExpandOrigin = (bool)chkExpandOrigin.IsChecked;
            Config.Carrier.SwanLeapLTL.GeneralSetup.APIOptions.IsExpandDestination = (bool)chkExpandDestination.IsChecked;

            /// Instructions Tab
            Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.IsFixedHandling = ctrlHandling.rdbtnFixed.IsChecked.Value;
            if (ctrlHandling.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Handling = ctrlHandling.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Handling = ctrlHandling.cmbVariable.GetValueFromSelectedHierarchy();
            }
            Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.IsFixedDelivery = ctrlDelivery.rdbtnFixed.IsChecked.Value;
            if (ctrlDelivery.rdbtnFixed.IsChecked.Value)
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Delivery = ctrlDelivery.txtFixed.Text;
            }
            else
            {
                Config.Carrier.SwanLeapLTL.GeneralSetup.Instructions.Delivery = ctrlDelivery.cmbVariable.GetValueFromSelectedHierarchy();
            }

            /// Docks Tab
            Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.Name = txtName.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.OpeningTime = cmbOpeningTime.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.ClosingTime = cmbClosingTime.Text;
            Config.Carrier.SwanLeapLTL.GeneralSetup.Dock.PickUpTime = cmbPickUpTime.Text;

            EvlaViaMessageBox.Show("General Setup has been successfully saved.");
            
        }

        /// <summary>
        /// Handles the CheckBox event of the printLabels control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chkPrintLabels_Checked(object sender, RoutedEventArgs e)
        {
            cmbQty.IsEnabled = true;
            lblQty.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        /// <summary>
        /// Handles the Unchecked event of the printLabels control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chkPrintLabels_Unchecked(object sender, RoutedEventArgs e)
        {
            cmbQty.IsEnabled = false;
            lblQty.Foreground = new SolidColorBrush(Color.FromRgb(153, 201, 227));
        }

        /// <summary>
        /// Handles the Checked event of the chkWaitForDispatch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chkWaitForDispatch_Checked(object sender, RoutedEventArgs e)
        {
            cmbSec.IsEnabled = true;
            lblSec.Foreground = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        }

        /// <summary>
        /// Handles the Unchecked event of the chkWaitForDispatch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void chkWaitForDispatch_Unchecked(object sender, RoutedEventArgs e)
        {
            cmbSec.IsEnabled = false;
            lblSec.Foreground = new SolidColorBrush(Color.FromRgb(153, 201, 227));
        }

        /// <summary>
        /// Handles the PreviewTextInput event of the TextBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsTextAllowed(e.Text);
        }

        /// <summary>
        /// Called when [unloaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }

        /// <summary>
        /// Handles the MouseDown event of the img control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void imgTest_MouseDown(object sender, MouseButtonEventArgs e)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += Test_DoWork;
            backgroundWorker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                spGeneralSetup.IsEnabled = true;
            };
            loadingControl.IsAdornerVisible = true;
            spGeneralSetup.IsEnabled = false;
            backgroundWorker.RunWorkerAsync();
        }

        void Test_DoWork(object sender, DoWorkEventArgs e)
        {
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralSetupControl"/> class.
        /// </summary>
        public GeneralSetupControl()
        {
            InitializeComponent();
        }
        #endregion

        #region PRIVATE METHODS
        #endregion
        private void LTLCommodities_Checked(object sender, RoutedEventArgs e)
        {
            gridConsolidateByClass.Visibility = Visibility.Hidden;
            chkDisplayLineItems.IsEnabled = true;
            if ((bool)rdConsolidateByClass.IsChecked)
            {
                cbxFreightClass.Visibility = gridConsolidateByClass.Visibility = Visibility.Visible;
                chkDisplayLineItems.IsEnabled = false;
            }
        }
    }
}
