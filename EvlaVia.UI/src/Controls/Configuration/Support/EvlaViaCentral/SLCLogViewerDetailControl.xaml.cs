/*
 * Shows one end-of-day site close record, looked up by Id, and passes its shipment rows to
 * siteCloseDetailsControl. LoadDetail is called by the log viewer list after it has made this
 * control visible. The Return button undoes that swap by finding the list's elements by name
 * through this control's parent StackPanel. It also clears the list's selection.
 */
using EvlaVia.SLC.Library.Repository;
using System;
using System.Windows;
using System.Windows.Controls;
using EvlaVia.Configuration.Entities;
using System.ComponentModel;
using System.Threading;
using EvlaVia.UI.Controls.Shared.LoadingControl;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for SLCLogViewerDetailControl.xaml
    /// </summary>
    public partial class SLCLogViewerDetailControl : UserControl
    {
        /// <summary>
        /// Replaced on Loaded by the window's shared "loadingControl". The detached instance is
        /// what gets toggled before that happens.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();

        private long eodCloseId;

        public SLCLogViewerDetailControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs synchronously on the calling thread, and both repository lookups happen here.
        /// </summary>
        public void LoadDetail(long _eodCloseId)
        {
            eodCloseId = _eodCloseId;

            EODSiteCloseRepository eodSiteCloseRepo = new EODSiteCloseRepository();
            EODSiteCloseDetailRepository eodSiteCloseDetailRepo = new EODSiteCloseDetailRepository();
            EODSiteClose record = eodSiteCloseRepo.GetByPK(_eodCloseId);
            // If no record matches, the labels keep their earlier values, but the shipment grid
            // below is still reloaded for the Id.
            if (record != null)
            {
                lblId.Content = record.Id;
                lblSiteId.Content = record.SiteId;
                lblStationId.Content = record.StationId;
                // Shows month/day/year with 24-hour hours and minutes.
                lblInitiatedDate.Content = String.Format("{0:MM/dd/yyyy HH:mm}", record.InitiatedAt);
                // A record still marked IsClosing is reported as "Running", and any other record
                // as "Completed".
                if (record.IsClosing)
                {
                    lblStatus.Content = "Running";
                }
                else
                {
                    lblStatus.Content = "Completed";
                }
                // lblFormulaName is set only for formula closes, so for a date close it keeps
                // whatever it showed before.
                if (record.IsFormula)
                {
                    lblFormula.Content = "By Formula";
                    lblFormulaName.Content = record.FormulaName;
                }
                else
                {
                    lblFormula.Content = "By Date";
                }
                // The shipment count comes from a separate count query, not from the rows loaded
                // into the grid.
                lblNumberOfShipments.Content = eodSiteCloseDetailRepo.GetCountByEODSiteId(_eodCloseId);

            }

            siteCloseDetailsControl.LoadEODSiteCloseDetails(_eodCloseId);
        }

        #region Events

        #region Click

        private void BtnReturnToList_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            BackgroundWorker backgroundLoader = new BackgroundWorker();
            backgroundLoader.DoWork += (o, ea) =>
            {
                Thread.Sleep(200);

                // Parent must be a StackPanel whose name scope holds these names. Setting
                // SelectedIndex to -1 lets the same row be selected again later and raise
                // SelectionChanged.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    ((Parent as StackPanel).FindName("logViewer") as EvlaVia.UI.MasterControls.TwoInputPanelHorizontalSplitMasterControl)
                        .Visibility = ((Parent as StackPanel).FindName("gridPageTitle") as System.Windows.Controls.Grid)
                        .Visibility = Visibility.Visible;
                    ((Parent as StackPanel).FindName("logViewerDetail") as EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral.SLCLogViewerDetailControl)
                        .Visibility = Visibility.Collapsed;
                    ((Parent as StackPanel).FindName("lblMenu") as System.Windows.Controls.Label)
                        .Content = "SHIPMENT INFORMATION";
                    ((Parent as StackPanel).FindName("logViewerDataGrid") as System.Windows.Controls.DataGrid)
                       .SelectedIndex = -1;

                }));
            };

            backgroundLoader.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
            };

            // The adorner stays visible until the 200 ms wait and the Invoke that swaps the panels
            // have finished.
            loadingControl.IsAdornerVisible = true;
            backgroundLoader.RunWorkerAsync();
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
        #endregion 
        #endregion
    }
}
