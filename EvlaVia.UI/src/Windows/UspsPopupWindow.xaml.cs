using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for UspsPopupWindow.xaml
    /// </summary>
    public partial class UspsPopupWindow : Window
    {
        public UspsPopupWindow()
        {
            InitializeComponent();
            if (Config.Carrier.USPS.SpecialService.General.CarrierApp == Carriers.Endicia.ToString())
            {
                tbWindowTitle.Text = "USPS - Endicia";
                lblTitle.Content = "Endicia Popup Window";
            }
            else
            {
                tbWindowTitle.Text = "USPS - Stamps.com";
                lblTitle.Content = "Stamps Popup Window";
            }
        }

        private void Window_Deactivated(object sender, System.EventArgs e)
        {
            // We need to do this because the USPS (Stamps.com) shiplabel page pops up the 'Save As'
            // window to get input from the user. It then activates Stamps.com website window
            // which causes this window be hidden behind the Stamps Express window. We never want this window to hide
            // behind any other application window because these instructions are vital.
            (sender as Window).Topmost = true;
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void btnYes_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void btnNo_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        public void PopulateShipData(ShipRequest shipRequest, int NumberOfParcels)
        {
            lblParcelShipped.Content = lblParcelShipped.Content?.ToString() + NumberOfParcels.ToString();
            lblOrderId.Content = lblOrderId.Content?.ToString() + shipRequest.ParentOrder.OrderId;
            lblShipCompany.Content = lblShipCompany.Content?.ToString() + shipRequest.ShipTo.Company;
            lblShipCity.Content = lblShipCity.Content?.ToString() + shipRequest.ShipTo.City;
            lblShipState.Content = lblShipState.Content?.ToString() + shipRequest.ShipTo.StateProvinceCounty;
            lblShipPostalcode.Content = lblShipPostalcode.Content?.ToString() + shipRequest.ShipTo.PostalCode;
        }
    }
}
