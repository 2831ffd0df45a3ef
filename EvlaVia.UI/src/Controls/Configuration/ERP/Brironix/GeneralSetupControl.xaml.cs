using System.Windows;
using System.Windows.Input;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : System.Windows.Controls.UserControl
    {
        #region Fields

        /// <summary>
        /// Starts as a placeholder image so the unsubscribe in UserControl_Unloaded has an object
        /// to work on even if Loaded never ran.
        /// </summary>
        private System.Windows.Controls.Image img = new System.Windows.Controls.Image();

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GeneralSetupControl"/> class
        /// </summary>
        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        #endregion
        #region Public Events
        /// <summary>
        /// Handle user control loaded event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The host window is only reachable once the control is in the visual tree, which is
            // why this runs in Loaded and not in the constructor.
            var msWnd = Window.GetWindow(this);

            System.Windows.Controls.Label lbTitle = msWnd.FindName("lblPageTitle") as System.Windows.Controls.Label;
            // The save button is an Image owned by the host window and shared by every settings
            // page, so each page attaches its own handler while it is shown.
            this.img = msWnd.FindName("btnSave") as System.Windows.Controls.Image;

            this.img.Visibility = Visibility.Visible;
            // Paired with the removal in UserControl_Unloaded; without it, each visit to this page
            // would add another handler and one press would save repeatedly.
            this.img.MouseDown += GeneralSetupControl_MouseDown;

            lbTitle.Content = "General Setup";
            LoadSettings();
        }

        /// <summary>
        /// Fires on any mouse button press over the image, not on a completed click.
        /// </summary>
        private void GeneralSetupControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.SaveSettings();
        }
        #endregion

        /// <summary>
        /// Load saved settings into the control
        /// </summary>
        private void LoadSettings()
        {
            // The chained assignment sets both flags to true. Flags and return type are set before
            // Bind, and selections are restored only after all binding is done.
            cbDropShipIf.IsDisplayFormulaOnly = cbShipCodeOverride.IsNotDisplayEvlaVia = true;
            // The drop-ship rule is a formula that must evaluate to a bool.
            cbDropShipIf.FormulaReturnType = typeof(bool);
            cbDropShipIf.Bind();
            cbShipCodeOverride.Bind();

            cbContact.IsNotDisplayEvlaVia = cbCompany.IsNotDisplayEvlaVia = cbAddress1.IsNotDisplayEvlaVia = cbAddress2.IsNotDisplayEvlaVia
              = cbCountry.IsNotDisplayEvlaVia = cbCity.IsNotDisplayEvlaVia = cbState.IsNotDisplayEvlaVia = cbPhoneExt.IsNotDisplayEvlaVia = cbPostalCode.IsNotDisplayEvlaVia = true;

            cbBTPCompany.IsNotDisplayEvlaVia = cbBTPAddress1.IsNotDisplayEvlaVia = cbBTPAddress2.IsNotDisplayEvlaVia
              = cbBTPCity.IsNotDisplayEvlaVia = cbBTPState.IsNotDisplayEvlaVia = cbBTPPostalCode.IsNotDisplayEvlaVia = cbBTPCountry.IsNotDisplayEvlaVia = true;

            cbContact.Bind();
            cbCompany.Bind();
            cbAddress1.Bind();
            cbAddress2.Bind();
            cbCountry.Bind();
            cbCity.Bind();
            cbState.Bind();
            cbPhoneExt.Bind();
            cbPostalCode.Bind();

            cbBTPCompany.Bind();
            cbBTPAddress1.Bind();
            cbBTPAddress2.Bind();
            cbBTPCity.Bind();
            cbBTPState.Bind();
            cbBTPPostalCode.Bind();
            cbBTPCountry.Bind();
            cbBTPPhoneExt.Bind();
            cbBTPFax.Bind();

            // Disabling the postal code row only blocks editing; its stored value is still loaded
            // here and written back by SaveSettings.
            gridPostalCode.IsEnabled = Config.SystemSetup.AdminOptions.OperatorOptions.AllowPostalcodeMapping;

            this.cbContact.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact);
            this.cbCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company);
            this.cbAddress1.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1);
            this.cbAddress2.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2);
            this.cbCountry.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country);
            this.cbCity.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.City);
            this.cbState.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.State);
            this.cbPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt);
            this.cbPostalCode.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode);

            this.cbBTPCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company);
            this.cbBTPAddress1.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1);
            this.cbBTPAddress2.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2);
            this.cbBTPCity.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City);
            this.cbBTPState.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State);
            this.cbBTPPostalCode.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode);
            this.cbBTPCountry.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country);
            this.cbBTPPhoneExt.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt);
            this.cbBTPFax.SetSelectedItemFromValue(Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax);

            // The carrier code override is kept under the admin carrier options, not under the ERP
            // order options like the other fields on this page.
            this.cbShipCodeOverride.SetSelectedItemFromValue(Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride);

            this.cbDropShipIf.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipIf);
            this.cbDropShipCompany.SetSelectedItemFromValue(Config.ERP.OrderOptions.OrderProcessing.DropShipCompany);

            // This flag lives in the Brironix-specific section, while the address and drop-ship
            // values use the general ERP section.
            this.chkAllowShipOrderCompleteOverride.IsChecked = Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride;
        }

        /// <summary>
        /// Get and save the setting values into configuration
        /// </summary>
        private void SaveSettings()
        {
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact = this.cbContact.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company = this.cbCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1 = this.cbAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2 = this.cbAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country = this.cbCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.City = this.cbCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.State = this.cbState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt = this.cbPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode = this.cbPostalCode.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company = this.cbBTPCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1 = this.cbBTPAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2 = this.cbBTPAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City = this.cbBTPCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State = this.cbBTPState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode = this.cbBTPPostalCode.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country = this.cbBTPCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = this.cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Fax = this.cbBTPFax.GetValueFromSelectedHierarchy();

            Config.SystemSetup.AdminOptions.CarrierOptions.ERPShipCodeOverride = this.cbShipCodeOverride.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.OrderProcessing.DropShipIf = this.cbDropShipIf.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.OrderProcessing.DropShipCompany = this.cbDropShipCompany.GetValueFromSelectedHierarchy();

            // The checkbox is not three-state and is loaded from a bool, so IsChecked is not null
            // here; making it three-state would let this cast throw.
            Config.ERP.Brironix.OrderOptions.OrderProcessing.ShipmentProcessing.IsAllowShipOrderCompleteOverride = (bool)this.chkAllowShipOrderCompleteOverride.IsChecked;

            EvlaViaMessageBox.Show("General Setup has been sucessfully saved.");
        }

        #region Event Handlers
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the shared save button so this page stops saving once another page is
            // shown.
            this.img.MouseDown -= GeneralSetupControl_MouseDown;
        }
        #endregion

    }
}
