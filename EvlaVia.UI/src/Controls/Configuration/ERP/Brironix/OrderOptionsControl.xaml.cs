/*
 * Settings page that shows the ERP order-processing options from the shared Config object and
 * writes edited values back to it. When the control loads, it finds the host window's title label
 * and save image, shows the save image and subscribes to its MouseDown, sets the title, then fills
 * the controls through LoadSettings. A click on that image runs SaveSettings and confirms with a
 * message box. Unloaded detaches the click handler through the shared img field, and two image
 * handlers open the bulk-shipping and auto-pick-and-ship dialogs modally.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix
{
    /// <summary>
    /// Interaction logic for OrderOptionsControl.xaml
    /// </summary>
    public partial class OrderOptionsControl : UserControl
    {
        #region Variables
        /// <summary>
        /// Holds the host window's save image between Loaded and Unloaded; the placeholder instance
        /// lets Unloaded detach its handler even when Loaded returned before finding a host window.
        /// </summary>
        Image img = new Image();
        #endregion

        #region Constructor
        public OrderOptionsControl()
        {
            InitializeComponent();
        }
        #endregion
        #region Methods

        /// <summary>
        ///  Used to Load Setting values
        /// </summary>
        private void LoadSettings()
        {
            // The chained assignment sets all three flags to true: IsDisplayFormulaOnly on the two
            // condition boxes and IsNotDisplayEvlaVia on the ship-code override box, before any of
            // them is bound.
            cbDropShipIf.IsDisplayFormulaOnly = cbxIf.IsDisplayFormulaOnly = cbShipCodeOverride.IsNotDisplayEvlaVia 
                = true;
            // Both condition boxes are typed to formulas returning bool, since they act as yes/no
            // conditions.
            cbDropShipIf.FormulaReturnType = cbxIf.FormulaReturnType = typeof(bool);

            cbDropShipIf.Bind();
            cbxIf.Bind();
            cbShipCodeOverride.Bind();
            // Enum choices are stored as their name strings; a stored value matching neither name
            // leaves both radio buttons as the XAML left them.
            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Warning.ToString())
            {
                rbWarning.IsChecked = true;
            }
            else if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Rejection.ToString())
            {
                rbRejection.IsChecked = true;
            }
            cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
            cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
            cbUpdateLastOperatorTo.SetSelectedItemFromValue(Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo);
            txtFreight.Text = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.FreightLineDescText;
            chkInvoiceNumbering.IsChecked = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsInvoiceNumbering;

            // Invokes the handler directly with null arguments, which it ignores, so the invoice
            // radio buttons' enabled state matches the checkbox value just loaded.
            chkInvoiceNumbering_Checked(null, null);
            if (Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions == InvoiceNumberOptions.Automatic.ToString())
            {
                rbAutomatic.IsChecked = true;
            }
            else if (Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions == InvoiceNumberOptions.Note.ToString())
            {
                rbNote.IsChecked = true;
            }
            // The ship-code override lives under the system carrier options rather than the ERP
            // section, so this page reads and writes a setting shared outside the ERP settings.
            cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions
               .ERPShipCodeOverride);
            chkAllowShipOrderCompleteOverride.IsChecked = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride;
            // The zip length is copied as raw combo text, with no numeric parsing, and saved back
            // the same way.
            cmbZipLengthToMatchParentOrder.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
            chkCustomerNumberMultiShipCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.
                IsCustomerNumberAndMultiShipCode;
            chkShippingInstructionCode.IsChecked = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.
                IsShippingInstructionsCode;
            chkOrderDispatchStatus.IsChecked = Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.
                IsOrderDispatchStatus;
            cbxIf.SetSelectedItemFromValue(Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.
                If);
        }

        /// <summary>
        ///  Called when clicked on save button, used to save configuration value on clicking save button
        /// </summary>
        private void SaveSettings()
        {
            // Warning takes precedence when checked; if neither radio button is checked, the
            // previously stored notification value is kept.
            if (rbWarning.IsChecked.Value)
            {
                Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification =
                    HoldStatusNotification.Warning.ToString();
            }
            else if (rbRejection.IsChecked.Value)
            {
                Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification =
                    HoldStatusNotification.Rejection.ToString();
            }

            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo = cbUpdateLastOperatorTo.GetValueFromSelectedHierarchy();
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.FreightLineDescText = txtFreight.Text;
            // The invoice numbering option below is saved even while its radio buttons are
            // disabled by an unchecked box.
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsInvoiceNumbering = chkInvoiceNumbering.IsChecked.Value;

            // As with the hold notification, Automatic wins and an unchecked pair leaves the
            // stored option unchanged.
            if (rbAutomatic.IsChecked.Value)
            {
                Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions =
                    InvoiceNumberOptions.Automatic.ToString();
            }
            else if (rbNote.IsChecked.Value)
            {
                Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions =
                    InvoiceNumberOptions.Note.ToString();
            }
            // Writes back to the same system carrier setting that LoadSettings read.
            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = cbShipCodeOverride.GetValueFromSelectedHierarchy();
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride = chkAllowShipOrderCompleteOverride.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParentOrder.Text;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode =
                chkCustomerNumberMultiShipCode.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode =
                chkShippingInstructionCode.IsChecked.Value;
            Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus =
                chkOrderDispatchStatus.IsChecked.Value;
            Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.If = cbxIf.GetValueFromSelectedHierarchy();
        }
        #endregion
        #region Events

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // GetWindow returns null when the control is not hosted in a window; the early return
            // then skips title, save wiring and loading.
            Window wndParent = Window.GetWindow(this);

            if (wndParent == null)
                return;
            // The host window is expected to expose elements named lblPageTitle (a Label) and
            // btnSave (an Image).
            Label lblTitle = wndParent.FindName("lblPageTitle") as Label;

            img = (wndParent.FindName("btnSave") as Image);
            img.Visibility = Visibility.Visible;
            // One subscription is added per Loaded event; the matching removal in Unloaded keeps
            // repeated load and unload cycles from stacking handlers and saving twice.
            img.MouseDown += Img_MouseDown;

            lblTitle.Content = "Order Processing";

            LoadSettings();
        }
        /// <summary>
        /// Calls Save event and displays message
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Settings are written to Config before the confirmation appears, so the message
            // follows a completed save.
            SaveSettings();
            EvlaViaMessageBox.Show("Order Processing has saved successfully.");
        }
        /// <summary>
        /// It is used to Un load events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from whichever image Loaded stored, or from the placeholder if Loaded never
            // reached the wiring step.
            img.MouseDown -= Img_MouseDown;
        }

        private void chkInvoiceNumbering_Checked(object sender, RoutedEventArgs e)
        {
            // Both invoice number radio buttons are enabled only while invoice numbering is
            // checked; the handler reads the checkbox itself, so it serves both event use and the
            // direct call in LoadSettings.
            rbNote.IsEnabled = rbAutomatic.IsEnabled = chkInvoiceNumbering.IsChecked.Value;
        }

        private void imgBulkShipping_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            BulkShippingWindow bulkShippingWindow = new BulkShippingWindow();
            // Making the host window the owner keeps the modal dialog tied to it; ShowDialog
            // blocks until the dialog closes.
            bulkShippingWindow.Owner = parentWindow;
            bulkShippingWindow.ShowDialog();
        }

        private void imgAutoPickAndShip_MouseUp(object sender, MouseButtonEventArgs e)
        {
            AutoPickAndShipWindow autoPickAndShipWindow = new AutoPickAndShipWindow();
            // Opens the dialog modally; ShowDialog returns only after it is closed.
            autoPickAndShipWindow.ShowDialog();
        }
        #endregion
    }
}
