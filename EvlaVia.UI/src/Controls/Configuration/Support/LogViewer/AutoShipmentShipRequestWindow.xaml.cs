/*
 * Shows the ship requests of one auto shipment as a selectable dialog. The constructor loads the
 * list at once, restores a previously selected row index and only then marks the window as loaded,
 * so that restoring a row does not count as the user's choice. Picking a row, or clicking the view
 * image with a row selected, stores its Id in ShipRequestId and ends the dialog with a true
 * result. The close image ends it with a false result.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Configuration.Repository;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for AutoShipmentShipRequestWindow.xaml
    /// </summary>
    public partial class AutoShipmentShipRequestWindow : Window
    {
        public long ShipRequestId { get; set; }

        long autoShipmentId;

        /// <summary>
        /// Stays false while the constructor sets SelectedIndex, so the SelectionChanged event that
        /// raises does not close the window.
        /// </summary>
        bool isLoaded = false;

        public AutoShipmentShipRequestWindow(long _autoShipmentId, int index)
        {
            InitializeComponent();
            autoShipmentId = _autoShipmentId;
            LoadAutoShipmentShipRequests();
            // An index of -1 leaves no row selected.
            logViewerDataGrid.SelectedIndex = index;
            isLoaded = true;
        }

        private void LoadAutoShipmentShipRequests()
        {
            AutoShipmentShipRequestRepository _autoShipmentShipRequestRepository = new AutoShipmentShipRequestRepository();
            List<ShipRequestModel> list = _autoShipmentShipRequestRepository.Search(autoShipmentId);

            logViewerDataGrid.ItemsSource = list;
            lbResults.Content = list.Count.ToString() + " Results";
        }

        private void logViewerDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes that only remove rows, and any change made before
            // construction finishes.
            if (e.AddedItems.Count == 0 || isLoaded == false)
            {
                return;
            }

            ShipRequestModel shipRequest = e.AddedItems[0] as ShipRequestModel;

            // Rows with Id -1 are not opened.
            if (shipRequest.Id == -1)
            {
                return;
            }

            ShipRequestId = shipRequest.Id;
            // Makes ShowDialog return true, so the caller then reads ShipRequestId.
            this.DialogResult = true;
            this.Close();
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void OnDragMoveWindow(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void imgViewSelectedShipment_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ShipRequestModel shipRequest = logViewerDataGrid.SelectedItem as ShipRequestModel;
            if (shipRequest == null || shipRequest.Id == -1)
            {
                EvlaViaMessageBox.Show("Please select shipment to view.", "Missing Selected Shipment", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ShipRequestId = shipRequest.Id;
            this.DialogResult = true;
            this.Close();
        }
    }
}
