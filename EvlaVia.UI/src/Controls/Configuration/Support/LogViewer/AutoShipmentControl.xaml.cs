using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.MasterControls;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for AutoShipmentControl.xaml.
    /// </summary>
    public partial class AutoShipmentControl : UserControl
    {
        private AdornedControl loadingControl = new AdornedControl();

        public List<AutoShipmentModel> AutoShipmentModel = new List<AutoShipmentModel>();

        public int shipRequestWindowIndex = -1;

        public AutoShipmentControl()
        {
            InitializeComponent();
        }

        #region Load Event Handlers
        /// <summary>
        /// Handles the Loaded event of the UserControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Set the reference to the parent window.
            Window parentWindow = Window.GetWindow(this);
            if (parentWindow == null) { return; }

            // Set the reference to the parent window elements.
            var lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
            var gridPageTitle = parentWindow.FindName("gridPageTitle") as Grid;

            gridPageTitle.Visibility = Visibility.Collapsed;
            txtName.Focus();
            gridFilters.Visibility = spContent.Visibility = Visibility.Visible;
            PopulateLogViewer();
        }

        public void PopulateLogViewer()
        {
            var loadData = new BackgroundWorker();
            loadData.DoWork += (o, ea) =>
            {
                try
                {
                    AutoShipmentRepository repository = new AutoShipmentRepository();
                    LogViewerFilter filter = new LogViewerFilter();

                    // Get all the filter data.
                    // This is not done in the background worker as it cannot access UI elements.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        filter.FormulaName = txtFormulaName.Text;
                        filter.FromDate = txtFrom.Text;
                        filter.ToDate = txtTo.Text;
                        int noOfShipments;
                        if (txtNofShipments.Text != "" && Int32.TryParse(txtNofShipments.Text, out noOfShipments))
                        {
                            filter.NoOfShipments = noOfShipments;
                        }
                    }));

                    // Search the logs with the applied filter.
                    AutoShipmentModel = repository.SearchAutoShipments(filter);

                    // Populate results in Datagrid.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        logViewerDataGrid.ItemsSource = AutoShipmentModel;
                        lbResults.Content = AutoShipmentModel.Count.ToString() + " Results";
                    }));
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage(ex.ToString(), "", "PopulateLogViewer");
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
                    }));
                }
            };

            loadData.RunWorkerCompleted += (o, ea) =>
            {
                // Hide the adorned control.
                loadingControl.IsAdornerVisible = false;
                logViewerDataGrid.IsEnabled = true;
            };

            loadingControl.IsAdornerVisible = true;
            logViewerDataGrid.IsEnabled = false;
            loadData.RunWorkerAsync();
        }

        #endregion Load Event Handlers

        #region Clicked Event Handlers

        /// <summary>
        /// Handles the MouseDown event of the btnSearch control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        private void btnSearch_MouseDown(object sender, MouseButtonEventArgs e) => PopulateLogViewer();

        /// <summary>
        /// Handles the MouseDown event of the btnClear control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Input.MouseButtonEventArgs" /> instance containing the event data.</param>
        private void btnClear_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtFormulaName.Text = txtNofShipments.Text = txtFrom.Text = txtTo.Text = string.Empty;
            PopulateLogViewer();
        }

        #endregion Clicked Event Handlers

        #region LoadingRow Event Handlers

        private void logViewerDataGrid_LoadingRow(object sender, DataGridRowEventArgs e) => e.Row.Header = (e.Row.GetIndex() + 1).ToString();

        #endregion LoadingRow Event Handlers

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
        }

        private void logViewerDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Open the selected row.
            if (e.AddedItems.Count == 0) { return; }

            AutoShipmentModel gridLogViewerModel = e.AddedItems[0] as AutoShipmentModel;
            if (gridLogViewerModel.Id == -1) { return; }

            var window = new AutoShipmentShipRequestWindow(gridLogViewerModel.Id, shipRequestWindowIndex);
            if (window.ShowDialog() == true)
            {
                long shipRequestId = window.ShipRequestId;
                shipRequestWindowIndex = window.logViewerDataGrid.SelectedIndex;

                // Wait 500 ms before showing the shipping detail display.
                // This will give the Shipping display a chance to load and hide completely.
                var loadData = new BackgroundWorker();
                loadData.DoWork += (o, ea) =>
                {
                    System.Threading.Thread.Sleep(500);

                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        // Hide the LogViewer grid and its title panel and show LogViewerDetailControl.
                        logViewer.Visibility = gridPageTitle.Visibility = Visibility.Collapsed;
                        logViewerDetail.Visibility = Visibility.Visible;
                        logViewerDetail.LoadDetail(shipRequestId, this, "AutoShipments");
                    }));
                };

                loadData.RunWorkerCompleted += (o, ea) =>
                {
                    loadingControl.IsAdornerVisible = false;
                };

                // Show the adorned control while selected Shipping detail is loaded.
                loadingControl.IsAdornerVisible = true;
                loadData.RunWorkerAsync();
            }
            else
            {
                shipRequestWindowIndex = -1;
            }
        }
    }
}
