/*
 * Loads order-processing settings from the shared Config object into this control's checkboxes,
 * radio buttons, combo boxes and text box, and writes them back when the user clicks the host
 * window's save image. The Loaded handler finds the host window, takes its title label and its
 * "btnSave" image by name, hooks the save click and then calls LoadSettings. Clicking that image
 * runs SaveSettings and shows a confirmation message. Unloaded unhooks the click, so the host's
 * save image is only wired to this control while the control is on screen. Two other image
 * handlers open bulk-shipping and auto-pick-and-ship settings as modal dialogs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix.Functions
{
    /// <summary>
    /// Interaction logic for OrderOptionsControl.xaml
    /// </summary>
    public partial class OrderOptionsControl
    {
        /// <summary>
        /// Holds the host window's save image once Loaded has found it, so that Unloaded can detach
        /// the same handler; the Image created here is replaced in Loaded.
        /// </summary>
        private Image img = new Image();

        public OrderOptionsControl()
        {
            InitializeComponent();
        }

        private void LoadSettings()
        {
            // These display and return-type options are assigned before the Bind calls below, so
            // each of these combos is already set up when it binds.
            cbxIf.IsDisplayFormulaOnly = cbDropShipIf.IsDisplayFormulaOnly = cbShipCodeOverride.IsNotDisplayEvlaVia = true;
            cbDropShipIf.FormulaReturnType = cbxIf.FormulaReturnType = typeof(bool);
            cbDropShipIf.Bind();
            cbxIf.Bind();
            cbShipCodeOverride.Bind();

            // Hold status is stored as the enum member's name string; if the stored text matches
            // neither Warning nor Rejection, neither radio button is changed.
            if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification == HoldStatusNotification.Warning.ToString())
                rbWarning.IsChecked = true;
            else if (Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification ==
                     HoldStatusNotification.Rejection.ToString())
                rbRejection.IsChecked = true;

            cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
            cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);
            cbUpdateLastOperatorTo.SetSelectedItemFromValue(Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo);
            txtFreight.Text = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.FreightLineDescText;
            chkInvoiceNumbering.IsChecked = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsInvoiceNumbering;
            // Calls the Checked handler directly, with null arguments that it never reads, so the
            // invoice-number radio buttons start enabled or disabled to match the value just
            // loaded.
            chkInvoiceNumbering_Checked(null, null);
            // Invoice numbering mode is also kept as an enum name string; any other stored value
            // leaves both rbAutomatic and rbNote unchanged.
            if (Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions ==
                InvoiceNumberOptions.Automatic.ToString())
                rbAutomatic.IsChecked = true;
            else if (Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions ==
                     InvoiceNumberOptions.Note.ToString())
                rbNote.IsChecked = true;
            cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);
            chkAllowShipOrderCompleteOverride.IsChecked =
                Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride;
            // The zip-length combo is read and written through its Text, so any typed or selected
            // text is stored as a string.
            cmbZipLengthToMatchParentOrder.Text = Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder;
            chkCustomerNumberMultiShipCode.IsChecked =
                Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode;
            chkShippingInstructionCode.IsChecked =
                Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode;
            chkOrderDispatchStatus.IsChecked =
                Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus;
            cbxIf.SetSelectedItemFromValue(Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.If);



        }

        private void SaveSettings()
        {
            // If neither hold-status radio is checked, the stored HoldStatusNotification keeps its
            // previous value instead of being cleared.
            if (rbWarning.IsChecked != null && rbWarning.IsChecked.Value)
            {
                Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification = HoldStatusNotification.Warning.ToString();
            }
            else if (rbRejection.IsChecked != null && rbRejection.IsChecked.Value)
            {
                Config.ERP.OrderOptions.OrderProcessing.HoldStatusNotification =
                    HoldStatusNotification.Rejection.ToString();
            }

            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = cbDropShipCompany.GetValueFromSelectedHierarchy();
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.UpdateLastOperatorTo = cbUpdateLastOperatorTo.GetValueFromSelectedHierarchy();
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.FreightLineDescText = txtFreight.Text;
            // Each checkbox is saved only when IsChecked has a value; an indeterminate (null)
            // state leaves the stored flag as it was.
            if (chkInvoiceNumbering.IsChecked != null)
                Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsInvoiceNumbering =
                    chkInvoiceNumbering.IsChecked.Value;
            // As with hold status, the invoice mode is only overwritten when one of its two radio
            // buttons is checked.
            if (rbAutomatic.IsChecked != null && rbAutomatic.IsChecked.Value)
            {
                Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions =
                    InvoiceNumberOptions.Automatic.ToString();
            }
            else if (rbNote.IsChecked != null && rbNote.IsChecked.Value)
            {
                Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.InvoiceNumberOptions =
                    InvoiceNumberOptions.Note.ToString();
            }

            // The ship-code override is written to the carrier options under SystemSetup, not to
            // the ERP section that the other fields on this control use.
            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = cbShipCodeOverride.GetValueFromSelectedHierarchy();

            if (chkAllowShipOrderCompleteOverride.IsChecked != null)
                Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride =
                    chkAllowShipOrderCompleteOverride.IsChecked.Value;
            Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.ZipToMatchParentOrder = cmbZipLengthToMatchParentOrder.Text;

            if (chkCustomerNumberMultiShipCode.IsChecked != null)
                Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsCustomerNumberAndMultiShipCode =
                    chkCustomerNumberMultiShipCode.IsChecked.Value;
            if (chkShippingInstructionCode.IsChecked != null)
                Config.ERP.OrderOptions.OrderProcessing.MultiOrderValidation.IsShippingInstructionsCode =
                    chkShippingInstructionCode.IsChecked.Value;
            if (chkOrderDispatchStatus.IsChecked != null)
                Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.IsOrderDispatchStatus =
                    chkOrderDispatchStatus.IsChecked.Value;
            Config.ERP.Brironix.OrderOptions.OrderProcessing.MultiOrderValidation.If = cbxIf.GetValueFromSelectedHierarchy();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Window.GetWindow returns null when the control is not inside a window; in that case
            // nothing is hooked and no settings are loaded.
            var window = Window.GetWindow(this);
            if (window == null) return;

            // The title label and the save image belong to the host window and are looked up by
            // their XAML names, so those names must exist there.
            var lblTitle = window.FindName("lblPageTitle") as Label;
            img = window.FindName("btnSave") as Image;

            img.Visibility = System.Windows.Visibility.Visible;
            img.MouseDown += Img_MouseDown;

            lblTitle.Content = "Order Processing";

            // Settings load only after the save image is hooked, and they load again each time the
            // control raises Loaded.
            LoadSettings();
        }

        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Saves every field first; the success message is shown only if SaveSettings returns
            // without throwing.
            SaveSettings();

            EvlaViaMessageBox.Show("Order Processing has saved successfully.");
        }


        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the host's save image so that later clicks no longer run this
            // control's SaveSettings once it is unloaded.
            img.MouseDown -= Img_MouseDown;
        }

        private void chkInvoiceNumbering_Checked(object sender, RoutedEventArgs e)
        {
            // Both invoice-number mode radio buttons are enabled only while invoice numbering is
            // checked; for example, loading IsInvoiceNumbering = false disables rbAutomatic and
            // rbNote.
            rbAutomatic.IsEnabled = rbNote.IsEnabled = (bool)chkInvoiceNumbering.IsChecked;
        }

        private void imgBulkShipping_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var window = Window.GetWindow(this);

            // Setting Owner ties the modal dialog to the window that hosts this control;
            // ShowDialog blocks until the dialog closes.
            var bulkShippingWindow = new BulkShippingWindow { Owner = window };
            bulkShippingWindow.ShowDialog();
        }

        private void imgAutoPickAndShip_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Opened modally with no Owner set.
            var autoPickAndShipWindow = new AutoPickAndShipWindow();
            autoPickAndShipWindow.ShowDialog();
        }
    }
}
