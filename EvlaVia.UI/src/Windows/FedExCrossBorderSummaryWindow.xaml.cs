using EvlaVia.Configuration.Entities;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for FedExCrossBorderSummaryWindow.xaml
    /// </summary>
    public partial class FedExCrossBorderSummaryWindow : Window
    {
        public FedExCrossBorderSummaryWindow()
        {
            InitializeComponent();
        }

        private void Window_Deactivated(object sender, System.EventArgs e)
        {
            // We need to do this because the FedEx IE2 shiplabel page pops up the Find Input File window
            // from Windows if it was validated as cross border shipment. It then activates the FedEx IE2 forms window
            // which causes this window be hidden behind the forms window. We never want this window to hide
            // behind any other application window.
            (sender as Window).Topmost = true;
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        public void PopulateShipData(ShipRequest shipRequest, int NumberOfParcels, int count)
        {
            tbHeading.Text = $"Shipment {NumberOfParcels} of {count}";
            lblParcelShipped.Content = "Parcel#: " + NumberOfParcels.ToString();
            lblOrderId.Content = "Order Id: " + shipRequest.ParentOrder.OrderId;
            lblShipCompany.Content = "Company: " + shipRequest.ShipTo.Company;
            lblShipCity.Content = "City: " + shipRequest.ShipTo.City;
            lblShipState.Content = "State: " + shipRequest.ShipTo.StateProvinceCounty;
            lblShipPostalcode.Content = "Postal Code: " + shipRequest.ShipTo.PostalCode;
        }
    }
}
