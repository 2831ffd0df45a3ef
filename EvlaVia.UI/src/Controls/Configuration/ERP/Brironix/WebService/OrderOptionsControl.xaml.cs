/*
 * Edits order processing options: drop-ship rules, the ERP ship code override, multi-order
 * validation checks, order line weight use and the shipment processing window title. The values
 * live in three Config sections: the general ERP order options, the Brironix order options and the
 * system carrier options. On load the control takes over the host window's title label and save
 * image, then fills its fields. A MouseDown on the save image writes everything back and shows a
 * confirmation. Two image handlers open the bulk shipping and auto pick-and-ship dialogs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix.WebService
{
    /// <summary>
    /// Interaction logic for OrderOptionsControl.xaml
    /// </summary>
    public partial class OrderOptionsControl : UserControl
    {
        /// <summary>
        /// Placeholder until Loaded finds the window's save image, which keeps Unloaded from
        /// failing when Loaded returned early without a window.
        /// </summary>
        Image img = new Image();
        public OrderOptionsControl()
        {
            InitializeComponent();
        }

        private void LoadSettings()
        {
            // The two If combo boxes list only formulas whose return type is bool, while the ship
            // code override list hides EvlaVia entries.
            cbDropShipIf.IsDisplayFormulaOnly = cbxIf.IsDisplayFormulaOnly = cbShipCodeOverride.IsNotDisplayEvlaVia = true;
            cbDropShipIf.FormulaReturnType = cbxIf.FormulaReturnType = typeof( bool );
            cbDropShipIf.Bind();
            cbxIf.Bind();
            cbShipCodeOverride.Bind();
            cbDropShipIf.SetSelectedItemFromValue( Config.ERP.OrderOptions.OrderProcessing.DropShipIf );
            cbDropShipCompany.SetSelectedItemFromValue( Config.ERP.OrderOptions.OrderProcessing.DropShipCompany );
            cbShipCodeOverride.SetSelectedItemFromValue( Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride );
            // The zip length is kept as text in both directions, so whatever the combo box shows
            // is stored as-is.
            cmbZipLengthToMatchParentOrder.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
            chkCustomerNumberMultiShipCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode;
            chkShippingInstructionCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode;
            chkOrderDispatchStatus.IsChecked = Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus;
            cbxIf.SetSelectedItemFromValue( Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.If );
            cmbUseOrderLineWeight.Text = Config.ERP.OrderOptions.OrderProcessing.UserOrderLineWeight;
            txtWindowTitle.Text = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.WindowTitle;
        }


        private void SaveSettings()
        {
            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = cbShipCodeOverride.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParentOrder.Text;
            // IsChecked is a nullable bool, so .Value needs each checkbox to be either checked or
            // unchecked. An indeterminate state would throw InvalidOperationException before the
            // later settings are written.
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode = chkCustomerNumberMultiShipCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode = chkShippingInstructionCode.IsChecked.Value;
            Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus = chkOrderDispatchStatus.IsChecked.Value;
            Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.If = cbxIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.UserOrderLineWeight = cmbUseOrderLineWeight.Text;
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.WindowTitle = txtWindowTitle.Text;
        }

        private void UserControl_Loaded( object sender, RoutedEventArgs e )
        {
            Window win = Window.GetWindow( this );

            // Without a host window nothing is wired and no settings load, so img stays the
            // placeholder.
            if ( win == null )
            {
                return;
            }

            var lblPageTitle = win.FindName( "lblPageTitle" ) as Label;


            img = win.FindName( "btnSave" ) as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;

            lblPageTitle.Content = "Order Processing";
            LoadSettings();
        }

        /// <summary>
        /// MouseDown fires for any mouse button, so a right click on the save image also saves.
        /// </summary>
        private void Img_MouseDown( object sender, MouseButtonEventArgs e )
        {
            SaveSettings();

            EvlaViaMessageBox.Show( "Order Processing has saved successfully." );
        }
        private void UserControl_Unloaded( object sender, RoutedEventArgs e )
        {
            img.MouseDown -= Img_MouseDown;
        }

        private void imgBulkShipping_MouseUp( object sender, MouseButtonEventArgs e )
        {
            Window owner = Window.GetWindow( this );
            // The dialog is owned by the current window and shown modally, so this handler waits
            // until it closes.
            BulkShippingWindow bulkShippingWin = new BulkShippingWindow { Owner = owner };
            bulkShippingWin.ShowDialog();
        }

        private void imgAutoPickAndShip_MouseUp( object sender, MouseButtonEventArgs e )
        {
            // Shown modally without an owner window.
            AutoPickAndShipWindow strAutoPickAndShipWin = new AutoPickAndShipWindow();
            strAutoPickAndShipWin.ShowDialog();
        }
    }
}
