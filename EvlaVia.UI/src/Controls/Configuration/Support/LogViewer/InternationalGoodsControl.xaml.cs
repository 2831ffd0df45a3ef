/*
 * Lists the international goods of a ship request in a grid padded with blank rows, and opens
 * InternationGoodsDetailWindow as a dialog when a real row is selected. LoadInternationalGoods
 * fills the list from LogViewerRepository and then pads it. UserControl_Loaded swaps the
 * placeholder loading adorner for the one named "loadingControl" in the host window. A selection
 * shows that adorner, waits on a BackgroundWorker, opens the dialog on the UI thread and hides the
 * adorner once the worker ends.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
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
    /// Interaction logic for InternationalGoodsControl.xaml
    /// </summary>
    public partial class InternationalGoodsControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Replaced in UserControl_Loaded; until then it is a new instance that is not placed in
        /// any window.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        private List<SLInternationalGood> lstInternationGoods = new List<SLInternationalGood>();

        public InternationalGoodsControl()
        {
            InitializeComponent();
        }

        public void LoadInternationalGoods(ShipRequest shipRequest, bool isImportTransaction = false)
        {
            LogViewerRepository repo = new LogViewerRepository();
            lstInternationGoods = repo.LoadInternationalGoods(shipRequest, isImportTransaction);
            int count = lstInternationGoods.Count;
            // Pads the grid to at least 23 rows: 20 records get 3 blank rows, while 23 or more
            // records get a single blank row.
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

            dgInternationalGoods.ItemsSource = lstInternationGoods;
        }

        /// <summary>
        /// Id is left unset on blank rows; the selection handler ignores any row whose Id is 0.
        /// </summary>
        private void AddNewRow()
        {
            lstInternationGoods.Add(new SLInternationalGood()
            {                OrderId = ""
            });
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window window = Window.GetWindow(this);
            if (window == null)
            {
                return;
            }
            loadingControl = window.FindName("loadingControl") as AdornedControl;
        }

        private void ordersDataGrid_SelectionChanged(object sender
            , SelectionChangedEventArgs e)
        {
            // Clearing the selection after the dialog also raises this event with no added items,
            // and the handler ends here.
            if (e.AddedItems.Count == 0)
            {
                return;
            }
            var model = e.AddedItems[0] as SLInternationalGood;
            if (model.Id ==  0)
            {
                return;
            }

            var workDoing = new BackgroundWorker();
            workDoing.DoWork += (o, ea) =>
            {
                // Dispatcher.Invoke blocks this worker thread until the modal dialog closes, so
                // RunWorkerCompleted hides the adorner only after the dialog is gone; the 500 ms
                // pause runs while the adorner is already visible.
                System.Threading.Thread.Sleep(500);
                // Invoke the method on the window in the UI thread.
                this.Dispatcher.Invoke((Action)(() =>
                {
                    InternationGoodsDetailWindow vWindow = new InternationGoodsDetailWindow(model.Id);
                    if (vWindow.ShowDialog() == true) { System.Threading.Thread.Sleep(500); }

                    // Resetting to -1 lets the same row be selected again to reopen its dialog.
                    this.dgInternationalGoods.SelectedIndex = -1;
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
