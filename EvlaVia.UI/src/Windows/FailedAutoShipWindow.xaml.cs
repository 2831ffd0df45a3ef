/*
 * Lists failed automatic shipments in a grid and lets the user pick one to ship, handing it back
 * through FailedAutoShip with a true DialogResult. Loading runs on a BackgroundWorker: filter
 * values are read from the controls on the UI thread through the Dispatcher, the repository search
 * runs on the worker thread, and the results go back to the grid through the Dispatcher. A loading
 * adorner and a disabled grid cover the wait. Window load, Search and Clear all reuse this load
 * path, and picking a row re-reads it by key before accepting it.
 */
using EvlaVia.Configuration.Entities.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Windows
{
    /// <summary>
    /// Interaction logic for FailedAutoShipWindow.xaml
    /// </summary>
    public partial class FailedAutoShipWindow : Window
    {
        /// <summary>
        /// Set only when the chosen record is neither locked nor shipped; the caller reads it once
        /// the dialog returns true.
        /// </summary>
        public Configuration.Entities.FailedAutoShip FailedAutoShip { get; set; }

        public FailedAutoShipWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadFailedAutoShipments();

        }

        private void LoadFailedAutoShipments()
        {
            BackgroundWorker bgWorker = new BackgroundWorker();

            // Runs on a worker thread, so every control access inside goes through
            // Dispatcher.Invoke.
            bgWorker.DoWork += (o, ea) =>
            {
                try
                {
                    FailedAutoShipRepository failedAutoShipRepository = new FailedAutoShipRepository();

                    var fromAddressRepository = new FromAddressRepository();
                    var dbFromAddress = fromAddressRepository.GetPrimaryAddress();

                    FailedAutoShipmentFilter filter = new FailedAutoShipmentFilter();

                    // Invoke blocks until the UI thread has filled the filter, so Search below
                    // never sees a half-built filter.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        filter.Status = cmbStatus.Text;
                        filter.Source = cmbSource.Text;
                        filter.ShipFrom = txtShipFrom.Text;

                        // An empty ship-from box falls back to the primary address as "City,
                        // State", for example City "Springfield" and State "IL" give "Springfield,
                        // IL".
                        if(dbFromAddress != null && txtShipFrom.Text == string.Empty)
                        {
                            filter.ShipFrom = dbFromAddress.City + ", " + dbFromAddress.State;
                        }

                        // Show-all overrides both a typed ship-from and the primary-address
                        // default by clearing it.
                        if(chkShowAll.IsChecked.Value)
                        {
                            filter.ShipFrom = "";
                        }
                    }));

                    var failedAutoShips = failedAutoShipRepository.Search(filter);

                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        logViewerDataGrid.ItemsSource = failedAutoShips;
                        lbResults.Content = failedAutoShips.Count.ToString() + " Results";

                        // The ship button is shown again on every load and hidden only when the
                        // search returns zero rows.
                        btnFailedAutoShipments.Visibility = Visibility.Visible;

                        if(failedAutoShips.Count == 0)
                        {
                            btnFailedAutoShipments.Visibility = Visibility.Collapsed;
                        }
                    }));
            }
                catch (Exception ex)
                {
                    // Errors are logged and shown, and RunWorkerCompleted still runs afterwards,
                    // so the adorner is removed even on failure.
                    LogHelper.LogMessage(ex.ToString(), "", "LoadFailedAutoShipments");


                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                }
            };

            // BackgroundWorker raises this on the UI thread when started from it, so controls are
            // touched directly here.
            bgWorker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;

                logViewerDataGrid.IsEnabled = true;
            };


            // Set before starting the worker so the grid cannot be used while the search is
            // running.
            loadingControl.IsAdornerVisible = true;
            logViewerDataGrid.IsEnabled = false;
            bgWorker.RunWorkerAsync();

        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e) => DragMove();

        private void btnFailedAutoShipments_Click(object sender, RoutedEventArgs e)
        {

            var failedAutoShipRepository = new FailedAutoShipRepository();

            var selectedItem = logViewerDataGrid.SelectedItem as FailedAutoShipModel;

            // An Id of -1 is treated the same as no selection.
            if(selectedItem == null || selectedItem.Id == -1)
            {
                EvlaViaMessageBox.Show("Please select shipment to ship.", "Missing Selected Shipment", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Re-reads the record instead of trusting the grid row, so a lock or shipment made on
            // another PC since the last load is caught.
            var failedAutoShip = failedAutoShipRepository.GetByPK(selectedItem.Id);

            if(failedAutoShip.Status == Common.Enums.AutoShipmentStatus.Locked.ToString())
            {
                EvlaViaMessageBox.Show("Shipment is locked by PC: " + failedAutoShip.PCName, "Shipment is Locked", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            else if(failedAutoShip.Status == Common.Enums.AutoShipmentStatus.Shipped.ToString())
            {
                EvlaViaMessageBox.Show("Shipment is already shipped by PC: " + failedAutoShip.PCName, "Already Shipped", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            this.FailedAutoShip = failedAutoShip;

            this.DialogResult = true;
            this.Close();
        }

        private void btnSearch_MouseDown(object sender, MouseButtonEventArgs e)
        {
            LoadFailedAutoShipments();
        }

        private void btnClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            cmbStatus.Text = "Failed";
            cmbSource.Text = "All";
            txtShipFrom.Text = "";

            LoadFailedAutoShipments();
        }
    }
}
