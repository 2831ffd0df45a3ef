/*
 * Loads end-of-day site close records from EvlaViaCentral and shows them in a grid, using the
 * filters on screen. Each search runs on a BackgroundWorker. Filter values are read from the
 * controls on the UI thread, the repository search runs off it, and the results are written back
 * through the Dispatcher. The window's shared "loadingControl" adorner is looked up on Loaded and
 * covers the grid during each load. Selecting a row hides the list and hands the record's Id to
 * the logViewerDetail control. The detail control later reverses that swap.
 */
using EvlaVia.SLC.Library.Repository;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using EvlaVia.Configuration;
using EvlaVia.WPF.UserControls.Prompts;
using System.Windows;
using EvlaVia.Common.Models.EOD;
using System.ComponentModel;
using System.Threading;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.Common.Models.Licensing;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for SLCLogViewerControl.xaml
    /// </summary>
    public partial class SLCLogViewerControl : System.Windows.Controls.UserControl
	{
        /// <summary>
        /// Replaced in UserControl_Loaded by the window's "loadingControl". Until then, or when the
        /// control has no window, the adorner calls toggle this detached instance.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();

		public SLCLogViewerControl()
		{
			this.InitializeComponent();
            
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			Window window = Window.GetWindow(this);
			// Without a host window, neither the filters nor the initial search are set up.
			if (window == null)
			{
				return;
			}

			loadingControl = window.FindName("loadingControl") as AdornedControl;

            (window.FindName("gridPageTitle") as Grid).Visibility = Visibility.Collapsed;

            txtName.Focus();

			gridFilters.Visibility = spContent.Visibility = Visibility.Collapsed;

            // "All" goes first so that SelectedIndex 0 selects it. PopulateLogViewer turns "All"
            // into an empty string before searching.
            cmbStations.Items.Add("All");
            foreach (CustomerPC customerPc in Config.License.CustomerPCList)
            { 
                cmbStations.Items.Add(customerPc.PCName);
            }
            // cmbStatus gets its items from the XAML, so its first item is selected here as well.
            cmbStations.SelectedIndex = cmbStatus.SelectedIndex = 0;

            gridFilters.Visibility = spContent.Visibility = Visibility.Visible;

			// With no connection string, an error is shown and no search runs, although the
			// filters stay visible.
			if (Config.ERP.EvlaViaCentral.GetConnectionString() == String.Empty)
			{
				EvlaViaMessageBox.Show("EvlaViaCentral data source is not defined.", "", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			PopulateLogViewer();
		}

		private void PopulateLogViewer()
		{
			// A new worker is created on every call, so pressing Search repeatedly can start
			// overlapping loads.
			BackgroundWorker backgroundLoader = new BackgroundWorker();
			backgroundLoader.DoWork += (o, ea) =>
			{
				try
				{
					EODSiteCloseRepository EODSiteCloseRepo = new EODSiteCloseRepository();

                    LogViewerFilter logViewerFilter = new LogViewerFilter();
                    // DoWork runs on a thread-pool thread, and WPF controls may only be read on
                    // their own thread, so every filter value is copied inside this synchronous
                    // Invoke.
                    this.Dispatcher.Invoke(new Action(() =>
					{
                        logViewerFilter.Status = cmbStatus.Text;
                        logViewerFilter.Stations = cmbStations.Text;
                        // If none of the three radio buttons is checked, Filter keeps the default
                        // from LogViewerFilter.
                        if (rdbtnAll.IsChecked.Value == true)
                            logViewerFilter.Filter = "All";
                        else if (rdbtnByDate.IsChecked.Value == true)
                            logViewerFilter.Filter = "Date";
                        else if (rdbtnByFormula.IsChecked.Value == true)
                            logViewerFilter.Filter = "Formula";
                        logViewerFilter.FromDate = txtFrom.Text;
                        logViewerFilter.ToDate = txtTo.Text;
						logViewerFilter.ShowOnlyCompletedShipment = chkShowOnlyCompletedEODCloseout.IsChecked.Value;                        
                    }));
                    // The "All" choices become empty strings before the search. For example,
                    // Stations "All" becomes "" while a PC name is passed through unchanged.
                    if (logViewerFilter.Carrier == "All Carriers")
                    {
                        logViewerFilter.Carrier = "";
                    }
                    if (logViewerFilter.Status == "All")
                    {
                        logViewerFilter.Status = "";
                    }
                    if (logViewerFilter.Stations == "All")
                    {
                        logViewerFilter.Stations = "";
                    }

                    // The search runs on the worker thread, so the UI stays responsive while the
                    // database is queried.
                    List<EODSiteCloseModel> lstEODSiteClose = EODSiteCloseRepo.Search(logViewerFilter);

					this.Dispatcher.Invoke(new Action(() =>
					{
						// For example, 12 records give the label "12 Results".
						logViewerDataGrid.ItemsSource = lstEODSiteClose;
						lbResults.Content = lstEODSiteClose.Count.ToString() + " Results";
					}));

				}
				catch (Exception exc)
				{
					// On any failure, the error is logged and a message box is shown, and the grid
					// keeps its previous rows.
					LogHelper.LogMessage(exc.ToString(), "", "PopulateLogViewer");
					this.Dispatcher.Invoke(new Action(() =>
					{
						EvlaViaMessageBox.Show(exc.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
					}));
				}
			};

			// Exceptions are caught inside DoWork, so this runs after success and failure alike.
			// Because the worker was started from the UI thread, it can touch the controls
			// directly.
			backgroundLoader.RunWorkerCompleted += (o, ea) =>
			{
				loadingControl.IsAdornerVisible = false;
				logViewerDataGrid.IsEnabled = true;
			};

			// The adorner is shown and the grid disabled before the worker starts, so they are set
			// before the completion handler re-enables them.
			loadingControl.IsAdornerVisible = true;
			logViewerDataGrid.IsEnabled = false;
			backgroundLoader.RunWorkerAsync();

		}

		private void UserControl_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
		{
		}

		private void BtnSearch_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
            PopulateLogViewer();
		}

		private void BtnClear_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
            // cmbStations is not reset here, so the station selection carries into the refreshed
            // search.
            txtFrom.Text = txtTo.Text = String.Empty;
            cmbStatus.Text = "All";
            rdbtnAll.IsChecked = rdbtnByDate.IsChecked = rdbtnByFormula.IsChecked = true;
            chkShowOnlyCompletedEODCloseout.IsChecked = false; 

            PopulateLogViewer();
		}

		private void LogViewerDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Deselections, including the SelectedIndex = -1 set by the detail control's Return
			// button, arrive with no added items and are ignored.
			if (e.AddedItems.Count == 0)
				return;

			EODSiteCloseModel selectedRow = e.AddedItems[0] as EODSiteCloseModel;
			// Rows with Id -1 do not open the detail view.
			if (selectedRow.Id == -1)
			{
				return;
			}

			if (logViewerDataGrid.CurrentCell.Column != null)
			{
				// The header text changes only when the current cell is in the column at display
				// position 2. Otherwise lblMenu keeps its text.
				if (logViewerDataGrid.CurrentCell.Column.DisplayIndex == 2)
				{
					lblMenu.Content = "EOD SITE CLOSE DETAILS";
				}
			}
			
			BackgroundWorker backgroundLoader = new BackgroundWorker();
			backgroundLoader.DoWork += (o, ea) =>
			{
				// The worker only waits 500 ms so the adorner appears. The panel swap and
				// LoadDetail then run on the UI thread inside Invoke, so the detail's repository
				// calls also run there.
				Thread.Sleep(500);
				
				this.Dispatcher.Invoke(new Action(() =>
				{
					logViewer.Visibility = gridPageTitle.Visibility = Visibility.Collapsed;
					logViewerDetail.Visibility = Visibility.Visible;
					logViewerDetail.LoadDetail(selectedRow.Id);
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
