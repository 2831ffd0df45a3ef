/*
 * Dialog that gathers cross-border transactions for a date range into one ShipRequest, shows a
 * summary and returns that request to the caller; it can also print a cross-border packing list.
 * The window opens on the consolidation step. imgConsolidated_MouseUp loads the ShipRequest from
 * LogViewerRepository for the entered dates, swaps the step images and calls LoadDetails, which
 * fills the summary labels and switches to the processing panel. imgShip_MouseUp closes with
 * DialogResult true only when the request has orders, and the caller then reads the ShipRequest
 * property. Every handler shares the shipRequest field, which is replaced outright when
 * transactions are loaded.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers.Reports;
using EvlaVia.Library.Transformers.Inbound;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for CrossBorderWindow.xaml
    /// </summary>
    public partial class CrossBorderWindow : Window
    {
        /// <summary>
        /// Holds the constructor's request until transactions are loaded and then the loaded one;
        /// ShipRequest exposes whichever is current.
        /// </summary>
        private ShipRequest shipRequest;
        public ShipRequest ShipRequest => shipRequest;
        public CrossBorderWindow(ShipRequest shipRequest)
        {
            InitializeComponent();
            this.shipRequest = shipRequest;
            // The date-range panel is step one; the processing panel appears only after
            // LoadDetails runs.
            spShipmentConsolidation.Visibility = Visibility.Visible;
            spShipmentProcessing.Visibility = Visibility.Collapsed;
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

        private void Cancel()
        {
            // With no orders there is nothing to lose, so the window closes without asking;
            // otherwise the user must confirm. DialogResult is not set here, so the caller sees a
            // cancelled dialog.
            if (shipRequest.Orders.Count == 0)
            {
                Close();
            }
            else
            {
                var result = EvlaViaMessageBox.Show("Are you sure you want to cancel ? ", "", MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (result == MessageBoxResult.Yes)
                {
                    Close();
                }
            }
        }

        private void imgConsolidated_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only emptiness is checked; the date text goes as typed to GetCrossBorderTransaction.
            if (txtStartDate.Text == string.Empty)
            {
                EvlaViaMessageBox.Show("Please select Start Date", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            if (txtEndDate.Text == string.Empty)
            {
                EvlaViaMessageBox.Show("Please select End Date", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            LogViewerRepository logView = new LogViewerRepository();
            // Replaces the request passed to the constructor with one built from the logged
            // transactions in the range.
            this.shipRequest = logView.GetCrossBorderTransaction(txtStartDate.Text, txtEndDate.Text);
            // The step-one image is switched off and the step-two image on to show progress.
            imgStep1.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-step1-off.png"));
            imgStep2.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/sl-step2-on.png"));
            LoadDetails();
        }
        private void LoadDetails()
        {
            // Shows the order count and the total number of order lines; for example, two orders
            // with 3 and 4 details show 2 and 7.
            lblCustomField1Value.Content = shipRequest.Orders.Count.ToString();
            lblCustomField2Value.Content = shipRequest.Orders.Sum(p => p.OrderDetails.Count);
            // Without a parent order, the order id, customer and address labels are left
            // untouched.
            if (shipRequest.ParentOrder != null)
            {
                lblParentOrderId.Content = shipRequest.ParentOrder.SalesOrder;
                lblCustomerID.Content = shipRequest.ParentOrder.CustomerNumber;
                var addressTransformer = new AddressTransformer();
                // AddressTransformer.PopulateShipFromShipTo runs on the request before the address
                // text below reads ShipTo.
                addressTransformer.PopulateShipFromShipTo(shipRequest);
                // Address lines are appended to the label's existing content; Company and Address1
                // appear only when not blank, while city, country code, postal code and country
                // name are always added.
                if (!string.IsNullOrWhiteSpace(shipRequest.ShipTo.Company))
                    lblShipToAddress.Content += shipRequest.ShipTo.Company + Environment.NewLine;
                if (!string.IsNullOrWhiteSpace(shipRequest.ShipTo.Address1))
                    lblShipToAddress.Content += shipRequest.ShipTo.Address1 + Environment.NewLine;
                lblShipToAddress.Content += shipRequest.ShipTo.City + ", " +
                    shipRequest.ShipTo.CountryCodeIso + " " + shipRequest.ShipTo.PostalCode + Environment.NewLine + shipRequest.ShipTo.CountryName;
            }
            spShipmentConsolidation.Visibility = Visibility.Collapsed;
            spShipmentProcessing.Visibility = Visibility.Visible;
        }

        private void imgShip_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Shipping needs at least one order; only then is DialogResult set true for the
            // caller.
            if (shipRequest.Orders.Count == 0)
            {
                EvlaViaMessageBox.Show("You must have at least one order in your shipment", "EvlaVia Warning", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                DialogResult = true;
                Close();
            }
        }

        private void PrintCrossBorderShipmentReport(ShipRequest shipRequest)
        {
            // The template and the output folder are both resolved under the application base
            // directory.
            var templatePath = AppDomain.CurrentDomain.BaseDirectory + @"AppData\Reports\Standard\CCI_Border.rpx";
            var outputPath = AppDomain.CurrentDomain.BaseDirectory + @"AppData\Reports\Output";
            var reportHelper = new ReportsHelper();
            var dataSource = GetCrossBorderShipmentData(shipRequest);
            // Prints and exports the rows with the packing list template, passing an empty
            // parameter list and writing CrossBorderShipmentReport.pdf to the output folder.
            reportHelper.PrintAndExportByData(ReportType.CrossBorderPackingList, templatePath, string.Empty, new List<ReportParameter>(), 1, dataSource, outputPath, "CrossBorderShipmentReport.pdf");

        }

        /// <summary>
        /// Flattens the request into one CrossBorderShippingModel row per international good. The
        /// ship-to, ship-from, shipment and invoice fields repeat on every row, and only the part,
        /// description, tariff, NAFTA, origin, units, price, weight and tracking fields differ.
        /// With no international goods the returned list is empty.
        /// </summary>
        private List<object> GetCrossBorderShipmentData(ShipRequest shipRequest)
        {
            List<object> shipmentData = new List<object>();

            foreach (SLInternationalGood o in shipRequest.InternationalGoods)
            {
                var wb = new CrossBorderShippingModel();
                wb.To_Company = shipRequest.ShipTo.Company;
                wb.To_CustomerNumber = shipRequest.ShipTo.CustomerNumber;
                wb.To_Address1 = shipRequest.ShipTo.Address1;
                wb.To_Address2 = shipRequest.ShipTo.Address2;
                wb.To_City = shipRequest.ShipTo.City;
                wb.To_StateProvinceCounty = shipRequest.ShipTo.StateProvinceCounty;
                wb.To_PostalCode = shipRequest.ShipTo.PostalCode;
                wb.To_CountryName = shipRequest.ShipTo.CountryName;
                wb.To_Telephone = shipRequest.ShipTo.Telephone;
                wb.To_Attention = shipRequest.ShipTo.Attention;

                wb.Company = shipRequest.ShipFrom.Company;
                wb.TaxIdNumber = shipRequest.ShipFrom.TaxIdNumber;
                wb.CustomerNumber = shipRequest.ShipFrom.CustomerNumber;
                wb.Address1 = shipRequest.ShipFrom.Address1;
                wb.Address2 = shipRequest.ShipFrom.Address2;
                wb.City = shipRequest.ShipFrom.City;
                wb.StateProvinceCounty = shipRequest.ShipFrom.StateProvinceCounty;
                wb.PostalCode = shipRequest.ShipFrom.PostalCode;
                wb.CountryName = shipRequest.ShipFrom.CountryName;
                wb.Telephone = shipRequest.ShipFrom.Telephone;
                wb.Email = shipRequest.ShipFrom.Email;
                wb.Attention = shipRequest.ShipFrom.Attention;

                wb.ParentOrderId = shipRequest.ShipmentInformation.ParentOrderId;
                wb.ShipDate = shipRequest.ShipmentInformation.ShipDate;
                wb.ShipperAccount = shipRequest.ShipmentInformation.ShipperAccount;
                wb.Carrier = shipRequest.ShipmentInformation.Carrier;
                wb.ServiceName = shipRequest.ShipmentInformation.ServiceName;

                wb.IsCreateAnInvoice = shipRequest.InternationalDocumentation.IsCreateAnInvoice;

                wb.PartNumber = o.PartNumber;
                wb.DescOfGood = o.DescOfGood;
                wb.InvNAFTACN22TariffCode = o.InvNAFTACN22TariffCode;
                wb.NAFTAPreferenceCriterion = o.NAFTAPreferenceCriterion;
                wb.NAFTAProducer = o.NAFTAProducer;
                wb.NAFTANetCostMethod = o.NAFTANetCostMethod;
                wb.InvNAFTACOCN22CountryOrigin = o.InvNAFTACOCN22CountryOrigin;
                wb.InvoiceCN22Units = o.InvoiceCN22Units;
                wb.InvoiceEEICN22UnitPrice = o.InvoiceEEICN22UnitPrice;
                wb.InvoiceNetWeight = o.InvoiceNetWeight;
                wb.TrackingNumber = o.TrackingNumber;
                shipmentData.Add(wb);
            }

            return shipmentData;

        }
        private void imgPrintReport2_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Prints from the current request: the constructor's until transactions are loaded,
            // then the loaded one.
            PrintCrossBorderShipmentReport(shipRequest);
        }
    }
}
