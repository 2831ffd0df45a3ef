using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Windows;

namespace EvlaVia.UI.Controls.Configuration.ERP.Prinetra
{
    /// <summary>
    /// Interaction logic for OrderOptionsControl.xaml
    /// </summary>
    public partial class OrderOptionsControl : UserControl
    {
        Image img = new Image();

        public OrderOptionsControl()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Load Prophet 21 Order Options setting into UI.
        /// </summary>
        private void LoadSettings()
        {
            
            this.cbDropShipIf.IsDisplayFormulaOnly = true;
            this.cbDropShipIf.FormulaReturnType = typeof(Boolean);
            this.cbDropShipIf.Bind();
            this.cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);


            this.cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
            this.cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);
            this.chkUpdateNotesIndex.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsUpdateNotesIndex;
            this.chkAllowInvoicedPickTicktesToShip.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowInvoicedPickTicketsToShip;
            this.chkAllowCompletedTransfersToShip.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowCompletedTransfersToShip;

            this.cmbZipLengthToMatchParentPickTicket.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
            this.chkShipToId.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.MultiOrderValidation.IsShipToId;
            this.chkCustomerNumberMultiShipCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode;
            this.chkShippingInstructionCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode;
            this.chkFreightPaymentTerms.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms;


            // Prophet 21 Order Options
            this.chkBeginTransactionsInShipmentTab.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsBeginTransactionsInShipmentTab;
            this.chkUpdatePickTicket.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsUpdatePickTicket;
            this.chkClearRecordInShipmentTab.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsClearRecordInShipmentTab;
            this.chkCompleteTransactionsInShipmentTab.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsCompleteTransactionsInShipmentTab;

            // Hold Status Notification
            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Warning.ToString())
                this.rbWarning.IsChecked = true;
            else if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Rejection.ToString())
                this.rbRejection.IsChecked = true;

            this.txtWindowTitle.Text = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.PrinetraWindowTitle;

            this.chkDynamicDocumentModeSwitching.IsChecked = Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsDynamicDocumentModeSwitching;

            // Shipment Mode
            if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.PickTicket)
            {
                this.rbPickTicket.IsChecked = true;
                spPickTicket.IsEnabled = true;
            }
            else if (Config.ERP.Prinetra.Mode == PrinetraConfigMode.Transfer)
            {
                this.rbTransfer.IsChecked = true;
                spPickTicket.IsEnabled = false;
            }
        }

        /// <summary>
        /// Save Prophet 21 Order Options setting into Config.
        /// </summary>
        private void SaveSettings()
        {
           
            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = this.cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = this.cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsUpdateNotesIndex = this.chkUpdateNotesIndex.IsChecked.Value;
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowInvoicedPickTicketsToShip = this.chkAllowInvoicedPickTicktesToShip.IsChecked.Value;
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowCompletedTransfersToShip = this.chkAllowCompletedTransfersToShip.IsChecked.Value;
            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = this.cbShipCodeOverride.GetValueFromSelectedHierarchy();


            //Save ZipLengthToMatchParentPickTicket
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.MultiOrderValidation.IsShipToId = this.chkShipToId.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParentPickTicket.Text;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode = this.chkCustomerNumberMultiShipCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode = chkShippingInstructionCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsFreightPaymentTerms = this.chkFreightPaymentTerms.IsChecked.Value;

            
            // Prophet 21 Order Options
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsBeginTransactionsInShipmentTab = this.chkBeginTransactionsInShipmentTab.IsChecked.Value;
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsUpdatePickTicket = this.chkUpdatePickTicket.IsChecked.Value;
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsClearRecordInShipmentTab = this.chkClearRecordInShipmentTab.IsChecked.Value;
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.IsCompleteTransactionsInShipmentTab = this.chkCompleteTransactionsInShipmentTab.IsChecked.Value;

            // Hold Status Notification
            if (rbWarning.IsChecked.Value)
                Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification = HoldStatusNotification.Warning.ToString();
            else if (rbRejection.IsChecked.Value)
                Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification = HoldStatusNotification.Rejection.ToString();

            // Prophet 21 Window Title
            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShippingWindow.PrinetraWindowTitle = this.txtWindowTitle.Text.Trim();

            Config.ERP.Prinetra.OrderOptions.OrderProcessing.ShipmentProcessing.IsDynamicDocumentModeSwitching = this.chkDynamicDocumentModeSwitching.IsChecked.Value;

            // Shipment Mode
            this.SetConfigMode();
        }

        #endregion

        #region Events

        /// <summary>
        /// Setups for form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

            Window win = Window.GetWindow(this);
            if (win == null) return;
            Label lblPageTitle = win.FindName("lblPageTitle") as Label;
            this.img = win.FindName("btnSave") as Image;
            this.img.Visibility = Visibility.Visible;
            this.img.MouseDown += Img_MouseDown;
            lblPageTitle.Content = "Order Processing";
            this.LoadSettings();
        }

        /// <summary>
        /// Save UI setting into Config
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if(Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                var customMsg = EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " + Config.License.CustomerPC.ConfigMode + " Mode within this " + Config.License.CustomerPC.ConfigMode + "." + Environment.NewLine + Environment.NewLine + "Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (customMsg != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            if (!Config.IsConfigurationAccess)
            {
                var frm_psw = new PasswordProtectionWindow("CustomerCofig");
                var res = frm_psw.ShowDialog();
                if (!res.Value)
                {
                    return;
                }
            }
            this.SaveSettings();
            EvlaViaMessageBox.Show("Order Processing has saved successfully.");

        }

        /// <summary>
        /// Unset for form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            this.img.MouseDown -= Img_MouseDown;
        }


        private void chkBeginTransactionsInShipmentTab_Checked(object sender, RoutedEventArgs e)
        {
            this.chkClearRecordInShipmentTab.IsEnabled = chkBeginTransactionsInShipmentTab.IsChecked.Value;

            if (!chkBeginTransactionsInShipmentTab.IsChecked.Value)
            {
                this.chkClearRecordInShipmentTab.IsChecked = false;
            }
        }

        private void btnAutoPickAndShip_Click(object sender, RoutedEventArgs e)
        {
            var frm = new AutoPickAndShipWindow();
            frm.ShowDialog();
        }

        #endregion

        private void ShipmentMode_Checked(object sender, RoutedEventArgs e)
        {
            // After change the option will apply enable / disable some option.
            this.spPickTicket.IsEnabled = this.rbPickTicket.IsChecked.Value;
        }

        private void SetConfigMode()
        {
            if (this.rbPickTicket.IsChecked.Value)
            {
                Config.ERP.Prinetra.Mode = PrinetraConfigMode.PickTicket;
                return;
            }

            if (this.rbTransfer.IsChecked.Value)
            {
                Config.ERP.Prinetra.Mode = PrinetraConfigMode.Transfer;
                return;
            }
        }
    }
}
