/*
 * Lists a ship request's orders in a grid padded with blank rows, and opens OrderDetailsWindow as
 * a dialog for a selected order. LoadOrders reads the orders from LogViewerRepository and then
 * pads the list. UserControl_Loaded picks up the host window's loading adorner. A selection shows
 * that adorner, waits on a BackgroundWorker, opens the dialog on the UI thread and hides the
 * adorner once the worker finishes.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Forms;
namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for OrdersControl.xaml
    /// </summary>
    public partial class OrdersControl : System.Windows.Controls.UserControl
    {
        AdornedControl loadingControl = new AdornedControl();
        private List<Order> lstOrders = new List<Order>();

        public OrdersControl()
        {
            InitializeComponent();
        }

        public void LoadOrders(ShipRequest shipRequest, bool isImportTransaction = false)
        {
            LogViewerRepository repo = new LogViewerRepository();

            lstOrders = repo.LoadOrders(shipRequest, isImportTransaction);
            int count = lstOrders.Count;
            // Pads the grid to at least 23 rows: 5 orders get 18 blank rows, while 23 or more
            // orders get one blank row.
            if (count < 23)
            {
                for (int i = 1; i <= 23 - count; i++)
                {
                    AddNewRow();
                }
            }
            else
            {
                AddNewRow();
            }

            ordersDataGrid.ItemsSource = lstOrders;
        }

        /// <summary>
        /// Blank rows have an empty SalesOrder and leave Id unset, and the selection handler skips
        /// any row whose Id is 0.
        /// </summary>
        private void AddNewRow()
        {
            lstOrders.Add(new Order()
            {
                SalesOrder = ""
            });
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window == null)
            {
                return;
            }
            // Uses the adorner declared in the host window instead of the placeholder; if the
            // control is not yet inside a window, the placeholder stays.
            loadingControl = window.FindName("loadingControl") as AdornedControl;
        }

        private void ordersDataGrid_SelectionChanged(object sender
            , SelectionChangedEventArgs e)
        {
            // Resetting SelectedIndex after the dialog raises this event again with nothing added,
            // and the handler returns here.
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            var model = e.AddedItems[0] as Order;
            if (model.Id ==  0)
            {
                return;
            }

            var workDoing = new BackgroundWorker();
            workDoing.DoWork += (o, ea) =>
            {
                // Dispatcher.Invoke holds this worker thread until the modal dialog closes, so the
                // completion handler hides the adorner only afterwards.
                System.Threading.Thread.Sleep(500);
                // Invoke the method on the window in the UI thread.
                this.Dispatcher.Invoke((Action)(() =>
                {
                    OrderDetailsWindow vWindow = new OrderDetailsWindow(model.Id);
                    if (vWindow.ShowDialog() == true) { System.Threading.Thread.Sleep(500); }

                    // Clearing the selection allows the same order to be clicked again to reopen
                    // its details.
                    this.ordersDataGrid.SelectedIndex = -1;
                }));
            };

            workDoing.RunWorkerCompleted += (o, ea) =>
            {
                this.loadingControl.IsAdornerVisible = false;
            };

            this.loadingControl.IsAdornerVisible = true;
            workDoing.RunWorkerAsync();
        }
    }
}
