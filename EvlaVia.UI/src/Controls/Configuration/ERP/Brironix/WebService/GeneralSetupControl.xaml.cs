/*
 * Lets the user map ship-to and bill-third-party address fields to source values, reading them
 * from and writing them back to the shared Config object. On load the control borrows the host
 * window's page title label and save image. It retitles the page, shows the save image, hooks the
 * image's MouseDown to the save routine, and then fills the combo boxes. Saving copies each combo
 * box selection into Config and confirms with a message box. The hook is removed on unload, so the
 * shared save image saves this page only while it is loaded.
 */
using EvlaVia.Configuration;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.ERP.Brironix.WebService
{
    /// <summary>
    /// Interaction logic for GeneralSetupControl.xaml
    /// </summary>
    public partial class GeneralSetupControl : UserControl
    {
        /// <summary>
        /// Holds the host window's save image once Loaded runs. Because the field starts as a
        /// placeholder instance, Unloaded can detach the handler without a null reference even if
        /// Loaded never assigned it.
        /// </summary>
        Image img = new Image();

        public GeneralSetupControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded( object sender, RoutedEventArgs e )
        {
            // Assumes the control sits inside a window that defines elements named lblPageTitle
            // and btnSave. If either lookup fails, the as cast yields null and the member access
            // that follows throws.
            Window win = Window.GetWindow( this );
            var lblPageTitle = win.FindName( "lblPageTitle" ) as Label;

            img = win.FindName( "btnSave" ) as Image;
            img.Visibility = Visibility.Visible;
            // The image belongs to the window, not this page, so the matching unsubscribe in
            // UserControl_Unloaded is what stops later save clicks from also writing these
            // settings.
            img.MouseDown += GeneralSetupControl_MouseDown;

            lblPageTitle.Content = "General Setup";
            LoadSettings();
        }

        private void GeneralSetupControl_MouseDown( object sender, MouseButtonEventArgs e )
        {
            SaveSettings();
        }

        private void LoadSettings()
        {
            // The display flags are assigned before Bind is called, and Bind runs before stored
            // values are selected. A new mapped field should follow the same three-step order.
            cbContact.IsNotDisplayEvlaVia = cbCompany.IsNotDisplayEvlaVia = cbAddress1.IsNotDisplayEvlaVia = cbAddress2.IsNotDisplayEvlaVia = cbCountry.IsNotDisplayEvlaVia = cbCity.IsNotDisplayEvlaVia = cbState.IsNotDisplayEvlaVia = cbPhoneExt.IsNotDisplayEvlaVia = cbPostalCode.IsNotDisplayEvlaVia = true;
            cbBTPCompany.IsNotDisplayEvlaVia = cbBTPAddress1.IsNotDisplayEvlaVia = cbBTPAddress2.IsNotDisplayEvlaVia = cbBTPCity.IsNotDisplayEvlaVia = cbBTPState.IsNotDisplayEvlaVia = cbBTPPostalCode.IsNotDisplayEvlaVia = cbBTPCountry.IsNotDisplayEvlaVia = true;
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

            // The postal code mapping area can be edited only when the admin option
            // AllowPostalcodeMapping is on. cbPostalCode is still loaded and saved either way.
            gridPostalCode.IsEnabled = Config.SystemSetup.AdminOptions.OperatorOptions.AllowPostalcodeMapping;

            // Each combo box is set to the value already stored in Config, so opening the page
            // shows the current mapping.
            cbContact.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact );
            cbCompany.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company );
            cbAddress1.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1 );
            cbAddress2.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2 );
            cbCountry.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country );
            cbCity.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.City );
            cbState.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.State );
            cbPhoneExt.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt );
            cbPostalCode.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode );

            // Bill-third-party values come from a separate BillThirdPartyAddress section, which
            // also carries Attention and PhoneExt fields.
            cbBTPCompany.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company );
            cbBTPAttention.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Attention );
            cbBTPAddress1.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1 );
            cbBTPAddress2.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2 );
            cbBTPCity.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City );
            cbBTPState.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State );
            cbBTPPostalCode.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode );
            cbBTPCountry.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country );
            cbBTPPhoneExt.SetSelectedItemFromValue( Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt );
        }

        /// <summary>
        /// Overwrites every ship-to and bill-third-party setting with the current selections. There
        /// is no validation or change check, so saving an unchanged page rewrites the same values.
        /// </summary>
        private void SaveSettings()
        {
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Contact = cbContact.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Company = cbCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address1 = cbAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Address2 = cbAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.Country = cbCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.City = cbCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.State = cbState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PhoneExt = cbPhoneExt.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.ShipTo.PostalCode = cbPostalCode.GetValueFromSelectedHierarchy();

            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Company = cbBTPCompany.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Attention = cbBTPAttention.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address1 = cbBTPAddress1.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Address2 = cbBTPAddress2.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.City = cbBTPCity.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.State = cbBTPState.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PostalCode = cbBTPPostalCode.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.Country = cbBTPCountry.GetValueFromSelectedHierarchy();
            Config.ERP.OrderOptions.GeneralSetup.BillThirdPartyAddress.PhoneExt = cbBTPPhoneExt.GetValueFromSelectedHierarchy();
            // The confirmation appears only after all assignments; if any of them throws, no
            // message is shown.
            EvlaViaMessageBox.Show( "General Setup has been sucessfully saved." );

        }
        /// <summary>
        /// Detaches the save handler from the window's shared image so that clicks after this page
        /// unloads no longer write these settings.
        /// </summary>
        private void UserControl_Unloaded( object sender, RoutedEventArgs e )
        {
            img.MouseDown -= GeneralSetupControl_MouseDown;
        }
    }
}
