using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Library.Transformers.Inbound;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// The bulk shipment of the workstation: step 1 runs the chosen bulk consolidation formula, which names the orders
    /// (ProgressWindow, BulkShipment); step 2 shows them and confirms the shipment; after shipping the window shows the
    /// completed shipment (LoadFinalStep).
    /// </summary>
    public partial class BulkShippingWindow : Window
    {
        private readonly ShipRequest shipRequest;

        public BulkShippingWindow(ShipRequest shipRequest)
        {
            InitializeComponent();
            this.shipRequest = shipRequest;
            cmbBulkFormula.ItemsSource = new FormulaRepository().GetFormulas()
                .Where(p => p.FormulaCategoryType == ConsolidationFormulaType.BulkConsolidation.ToString())
                .ToList();
            spShipmentConsolidation.Visibility = Visibility.Visible;
            spShipmentProcessing.Visibility = Visibility.Collapsed;
        }

        /// <summary>Shows the shipped orders with the step to close the window.</summary>
        public void LoadFinalStep()
        {
            LoadDetails();
            imgCancel2.Visibility = imgShip.Visibility = Visibility.Collapsed;
            imgComplete.Visibility = Visibility.Visible;
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Cancel();
        }

        private void imgCancel_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Cancel();
        }

        private void imgComplete_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Cancel()
        {
            if (shipRequest.Orders.Count > 0 && imgComplete.Visibility != Visibility.Visible)
            {
                var result = EvlaViaMessageBox.Show("Are you sure you want to cancel ? ", "", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            Close();
        }

        private void imgConsolidated_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (cmbBulkFormula.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select Bulk Formula", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            var progressWindow = new ProgressWindow
            {
                Owner = this,
                Type = ProgressBarType.BulkShipment,
                ShipRequest = shipRequest,
                Custom1 = cmbBulkFormula.SelectedValue.ToString()
            };
            if (progressWindow.ShowDialog() != true)
            {
                return;
            }

            if (shipRequest.Orders.Count == 0)
            {
                EvlaViaMessageBox.Show("The bulk formula found no orders.", "EvlaVia Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            imgStep1.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-step1-off.png"));
            imgStep2.Source = new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-step2-on.png"));
            LoadDetails();
        }

        private void LoadDetails()
        {
            lblCustomField1Value.Content = shipRequest.Orders.Count.ToString();
            lblCustomField2Value.Content = shipRequest.Orders.Sum(p => p.OrderDetails.Count);
            if (shipRequest.ParentOrder != null)
            {
                lblParentOrderId.Content = shipRequest.ParentOrder.SalesOrder;
                lblCustomerID.Content = shipRequest.ParentOrder.CustomerNumber;
                new AddressTransformer().PopulateShipFromShipTo(shipRequest);
                lblShipToAddress.Content = string.Join(Environment.NewLine, new[]
                {
                    shipRequest.ShipTo.Company,
                    shipRequest.ShipTo.Address1,
                    shipRequest.ShipTo.City + ", " + shipRequest.ShipTo.CountryCodeIso + " " + shipRequest.ShipTo.PostalCode,
                    shipRequest.ShipTo.CountryName
                }.Where(line => !string.IsNullOrWhiteSpace(line)));
            }
            spShipmentConsolidation.Visibility = Visibility.Collapsed;
            spShipmentProcessing.Visibility = Visibility.Visible;
        }

        private void imgShip_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (shipRequest.Orders.Count == 0)
            {
                EvlaViaMessageBox.Show("You must have at least one order in your shipment", "EvlaVia Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            DialogResult = true;
            Close();
        }
    }
}
