/*
 * Lists the per-shipment detail rows of one end-of-day site close. The list is padded with blank
 * placeholder rows so the grid has at least 23 entries. LoadEODSiteCloseDetails fills a list field
 * and binds it to the grid, and AddNewRow appends to that same list. Selecting a row whose
 * EODSiteCloseId is not 0 opens a modal shipment window on the UI thread, behind the window's
 * loading adorner.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Threading;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.Common.Models.EOD;
using EvlaVia.SLC.Library.Repository;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for SLCSiteCloseDetailsControl.xaml
    /// </summary>
    public partial class SLCSiteCloseDetailsControl : UserControl
    {
        AdornedControl loadingControl = new AdornedControl();

        /// <summary>
        /// This list is replaced on each load and bound as the grid's ItemsSource, so placeholder
        /// rows are added to it before the binding.
        /// </summary>
        List<EODSiteCloseDetailModel> lstEODSiteCloseDetails = new List<EODSiteCloseDetailModel>();

        public SLCSiteCloseDetailsControl()
        {
            InitializeComponent();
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

        public void LoadEODSiteCloseDetails(long eodSiteCloseId)
        {
            EODSiteCloseDetailRepository eodSiteCloseDetailRepo = new EODSiteCloseDetailRepository();
            lstEODSiteCloseDetails = eodSiteCloseDetailRepo.LoadBySiteId(eodSiteCloseId);
            int cnt = lstEODSiteCloseDetails.Count;
            // For example, 5 loaded rows get 18 blanks, giving 23. A list of 23 or more, say 30,
            // gets one blank row, giving 31.
            if (cnt < 23)
            {

                for (int i = 1; i <= 23 - cnt; i++)
                {
                    AddNewRow();
                }
            }
            else
            {
                AddNewRow();
            }
            eodSiteCloseDetailsDataGrid.ItemsSource = lstEODSiteCloseDetails;
        }

        private void AddNewRow()
        {
            // The EODSiteCloseId of 0 marks this as a placeholder, which the selection handler
            // skips.
            lstEODSiteCloseDetails.Add(new EODSiteCloseDetailModel { EODSiteCloseId=0, ParentOrderId = "" });
        }

        private void OrdersDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;

            EODSiteCloseDetailModel selectedRow = e.AddedItems[0] as EODSiteCloseDetailModel;
            // Any row with EODSiteCloseId 0, including the padding rows, does not open a window.
            if (selectedRow.EODSiteCloseId == 0)
            {
                return;
            }

            BackgroundWorker backgroundLoader = new BackgroundWorker();
            backgroundLoader.DoWork += (o, ea) =>
            {
                Thread.Sleep(500);

                // ShowDialog blocks inside this synchronous Invoke until the window closes, so the
                // worker does not finish, and the adorner stays up, until then.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    var shipmentWindow = new SLCEODShipmentDetailsWindow(selectedRow.ShipmentInformationId);
                    var result = shipmentWindow.ShowDialog();
                    // The selection is cleared only when the dialog returns true. On any other
                    // result, the row stays selected.
                    if (result.Value)
                    {
                        Thread.Sleep(500);
                        eodSiteCloseDetailsDataGrid.SelectedIndex = -1;
                    }
                }));
            };

            backgroundLoader.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
            };

            loadingControl.IsAdornerVisible = true;
            backgroundLoader.RunWorkerAsync();
        }
    }
}
