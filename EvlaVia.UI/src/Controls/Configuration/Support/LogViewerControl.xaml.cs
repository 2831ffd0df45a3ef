/*
 * Shows a searchable grid of ship request records, filtered by carrier, status, order type,
 * destination, shipment type, date range and completion. On load the control takes over the host
 * window's loading overlay, fills the carrier and status lists, and runs the first search. Search
 * and clear both end in PopulateLogViewer. That method reads the filter controls on the UI thread,
 * queries the repository on a background worker, and stores the result in the shared
 * ShipRequestModel field, which is also the grid's source. Deleting a row works on that list, and
 * selecting a row swaps the list for a detail view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvlaVia.Common.Enums;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.Common.Models.Licensing;
using Microsoft.Win32;
using EvlaVia.UI.Helpers;

namespace EvlaVia.UI.Controls.Configuration.Support
{
    /// <summary>
    /// Interaction logic for LogViewerControl.xaml
    /// </summary>
    public partial class LogViewerControl : UserControl
    {
        /// <summary>
        /// Stands in until UserControl_Loaded replaces it with the host window's "loadingControl",
        /// so the searches and detail loads show the window's overlay.
        /// </summary>
        private AdornedControl loadingControl = new AdornedControl();
        /// <summary>
        /// Holds the latest search result and is bound as the grid's ItemsSource, so removals in
        /// imgDelete_MouseDown act on the list the grid shows.
        /// </summary>
        public List<ShipRequestModel> ShipRequestModel = new List<ShipRequestModel>();

        #region initialize

        public LogViewerControl()
        {
            InitializeComponent();
            
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            // When the control is not hosted in a Window, the named lookups have nothing to
            // search, so setup and the first search are skipped.
            if (window == null)
                return;

            Label lblPageTitle = window.FindName("lblPageTitle") as Label;
            loadingControl = window.FindName("loadingControl") as AdornedControl;
            (window.FindName("gridPageTitle") as Grid).Visibility = Visibility.Collapsed; // Hide the title 
            txtName.Focus();
            // Filters and content stay hidden while both combo boxes are filled, and are shown
            // again once each has a selection.
            gridFilters.Visibility = spContent.Visibility = Visibility.Collapsed;
            List<string> listSupportedCarriers = AppUtility.GetSupportedCarriers2();
            // "All Carriers" at index 0 is the default, and PopulateLogViewer turns it into an
            // empty carrier filter.
            listSupportedCarriers.Insert(0, "All Carriers");
            cmbCarriers.ItemsSource = listSupportedCarriers;

            // "All" comes first, then each ShipmentStatus description; the search turns "All" into
            // an empty status filter.
            cmbStatus.Items.Add("All");
            foreach (ShipmentStatus item in EnumHelper.EnumToList<ShipmentStatus>())
            {
                cmbStatus.Items.Add(item.GetEnumDescription());
            }
            // Selecting index 0 in both lists makes the first search unfiltered by carrier and
            // status.
            cmbCarriers.SelectedIndex = cmbStatus.SelectedIndex = 0;
            gridFilters.Visibility = spContent.Visibility = Visibility.Visible;
            PopulateLogViewer();
        }

        #endregion
        public void PopulateLogViewer()
        {
            // A new worker is created on each call; the overlay and the disabled grid cover the
            // search until RunWorkerCompleted.
            BackgroundWorker workerPopulateLogViewer = new BackgroundWorker();

            workerPopulateLogViewer.DoWork += delegate (object o, DoWorkEventArgs ea)
            {
                try
                {
                    ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
                    LogViewerFilter filter = new LogViewerFilter();
                    // DoWork runs off the UI thread, so every control value is copied into the
                    // filter inside a synchronous Dispatcher.Invoke before the query runs.
                    this.Dispatcher.Invoke(() => {
                         filter.Carrier = cmbCarriers.Text;
                         filter.Status = cmbStatus.Text;
                         filter.CustomerNo = txtCustomerNo.Text;
                         filter.OrderNo = txtOrderNo.Text;
                        // If no button in a radio group is checked, the matching filter property
                        // keeps its default value.
                        if (rdbtnOrderAll.IsChecked.Value)
                            filter.OrderType = OrderType.All;
                        else if (rdbtnOrderSingle.IsChecked.Value)
                            filter.OrderType = OrderType.Single;
                        else if (rdbtnOrderMultiple.IsChecked.Value)
                            filter.OrderType = OrderType.Multiple;

                        if (rdbtnDestinationAll.IsChecked.Value)
                            filter.Destination = DestinationType.All;
                        else if (rdbtnDestinationDomestic.IsChecked.Value)
                            filter.Destination = DestinationType.Domestic;
                        else if (rdbtnDestinationIntl.IsChecked.Value)
                            filter.Destination = DestinationType.International;

                        if (rdbtnShipmentAll.IsChecked.Value)
                            filter.Shipment = ShipmentType.All;
                        else if (rdbtnShipmentFreight.IsChecked.Value)
                            filter.Shipment = ShipmentType.Freight;
                        else if (rdbtnShipmentSmParcel.IsChecked.Value)
                            filter.Shipment = ShipmentType.Parcel;

                        filter.FromDate = txtFrom.Text;
                        filter.ToDate = txtTo.Text;
                        filter.ShowOnlyCompletedShipment = chkShowOnlyCompletedShipments.IsChecked.Value;
                    });

                    // Display text is mapped to repository values: "All Carriers" becomes empty,
                    // and the two USPS entries lose their prefix, e.g. "USPS - Endicia" becomes
                    // "Endicia"; any other carrier text passes through unchanged.
                    if (filter.Carrier == "All Carriers")
                        filter.Carrier = "";
                    else if (filter.Carrier == "USPS - " + Carriers.USPSCMPP.ToString() || filter.Carrier == "USPS - " + Carriers.Endicia.ToString())
                        filter.Carrier = filter.Carrier.Replace("USPS - ", "");

                    if (filter.Status == "All")
                        filter.Status = "";
                    // The query runs on the worker thread; its result replaces the field and is
                    // then bound on the UI thread.
                    ShipRequestModel = shipRequestRepository.Search(filter);

                    this.Dispatcher.Invoke(() => {
                        logViewerDataGrid.ItemsSource = ShipRequestModel;
                        // For example, 25 records give the label "25 Results".
                        lbResults.Content = ShipRequestModel.Count.ToString() + " Results";
                    });
                }
                catch (Exception ex)
                {
                    // The full exception is logged and only its message is shown; the grid keeps
                    // its previous contents.
                    LogHelper.LogMessage(ex.ToString(), "", "PopulateLogViewer");
                    this.Dispatcher.Invoke(() => { 
                    EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    });
                }
            };

            workerPopulateLogViewer.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
            {
                // Runs on the UI thread after DoWork ends, whether or not the search succeeded, so
                // the overlay is hidden and the grid re-enabled.
                loadingControl.IsAdornerVisible = false;
                logViewerDataGrid.IsEnabled = true;
            };
            // The overlay is shown and the grid disabled before the worker starts, so rows can't
            // be used while the search runs.
            loadingControl.IsAdornerVisible = true;
            logViewerDataGrid.IsEnabled = false;
            workerPopulateLogViewer.RunWorkerAsync();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // After confirmation, rows with Id -1 are left untouched, and rows with Id 0 are only
            // removed from the in-memory list. Any other Id is also deleted from the repository,
            // and the grid is reloaded by a new search.
            if (EvlaViaMessageBox.Show("Are you sure you want to delete?", "Delete Formula", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                Image btnDelete = sender as Image;
                // The clicked image sits in a grid row, so its DataContext is that row's record.
                ShipRequestModel shipRequest = btnDelete.DataContext as ShipRequestModel;
                if (shipRequest.Id == -1)
                    return;
                ShipRequestModel.Remove(shipRequest);
                if (shipRequest.Id != 0)
                {
                    ShipRequestRepository shipRequestRepository = new ShipRequestRepository();
                    shipRequestRepository.Delete(shipRequest.Id);
                    this.PopulateLogViewer();
                }
            }
        }

        private void btnSearch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.PopulateLogViewer();
        }

        private void btnClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Restores every filter to the defaults set on load, then searches again, which gives
            // the unfiltered list.
            cmbCarriers.Text = "All Carriers";
            cmbStatus.Text = "All";
            txtFrom.Text = txtTo.Text = txtCustomerNo.Text = txtOrderNo.Text = string.Empty;
            rdbtnOrderAll.IsChecked = rdbtnDestinationAll.IsChecked = rdbtnShipmentAll.IsChecked = true;
            chkShowOnlyCompletedShipments.IsChecked = false;
            PopulateLogViewer();
        }

        private void logViewerDataGrid_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Numbers the row headers from 1, e.g. the row at index 0 shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void logViewerDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A change that only deselects rows carries no added item and is ignored.
            if (e.AddedItems.Count == 0)
                return;
            ShipRequestModel shipRequest = e.AddedItems[0] as ShipRequestModel;
            // Rows with Id -1 open no detail view, matching the delete handler.
            if (shipRequest.Id == -1)
                return;
            // CurrentCell.Column can be null when selection changes without a current cell. A
            // click in the column at display position 2 relabels the menu to "ORDERS".
            if (logViewerDataGrid.CurrentCell.Column !=null)
            {
                if (logViewerDataGrid.CurrentCell.Column.DisplayIndex == 2)
                    lblMenu.Content = "ORDERS";
            }
            // The worker waits 500 ms off the UI thread while the overlay shows, then, on the UI
            // thread, hides the list and calls LoadDetail with the record's Id, this control and
            // "Shipments".
            BackgroundWorker workerOpenDetail = new BackgroundWorker();

            workerOpenDetail.DoWork += delegate (object o, DoWorkEventArgs ea)
            {
                Thread.Sleep(500);
                this.Dispatcher.Invoke(() => {


                    logViewer.Visibility = gridPageTitle.Visibility =  Visibility.Collapsed;
                    logViewerDetail.Visibility = Visibility.Visible;
                    logViewerDetail.LoadDetail(shipRequest.Id, this, "Shipments");
                });
            };

            workerOpenDetail.RunWorkerCompleted += delegate (object o, RunWorkerCompletedEventArgs ea)
            {
                // Hides the overlay once the detail view has been shown.
                loadingControl.IsAdornerVisible = false;
                
            };

            loadingControl.IsAdornerVisible = true;
            workerOpenDetail.RunWorkerAsync();
        }
    }
}
