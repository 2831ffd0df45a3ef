/*
 * Lets the user run ad-hoc SQL against a chosen data source and view the result in a grid. On load
 * it takes the title label, loading adorner and save button from the host window, fills the data
 * source list with the primary source preselected, and fills the table list. A data source with
 * value 0 stands for the central database: choosing it shows the table list, and picking a table
 * writes a top-100 query and runs it at once. Queries run on a BackgroundWorker that reads the SQL
 * text and writes results back through the Dispatcher, and the inputs stay disabled until the
 * worker completes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.Configuration;
using System.Net.Http;
using EvlaVia.Configuration.Helpers;
using System.ComponentModel;
using EvlaVia.Common.Models;
using EvlaVia.Helpers.AdoDotNet;

namespace EvlaVia.UI.Controls.Configuration.Support.Utilities
{
    /// <summary>
    /// Interaction logic for ERPViewerControl.xaml
    /// </summary>
    public partial class ERPViewerControl
    {
        /// <summary>
        /// Replaced on load by the host window's loading control. This instance is kept only when
        /// the control has no host window.
        /// </summary>
        AdornedControl loadingControl = new AdornedControl();
        Image img = new Image();
        public ERPViewerControl()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Without a host window the named elements below cannot be found, so loading stops
                // here and the table list stays empty.
                var window = Window.GetWindow(this);
                if (window == null)
                    return;
                var pageTitle = window.FindName("lblPageTitle") as Label;
                loadingControl = window.FindName("loadingControl") as AdornedControl;
                img = window.FindName("btnSave") as Image;
                img.Visibility = Visibility.Hidden;
                pageTitle.Content = "Data Viewer";
                txtSQL.Focus();

                var dataSources = new ERPDataSourceRepository().GetAllQualifiedConnections(true);
                cmbDateSources.ItemsSource = dataSources;
                // Preselects the primary source if there is one. Setting SelectedValue raises
                // cmbDateSources_SelectionChanged, which decides whether the table list is shown.
                if (dataSources.FirstOrDefault(p => p.IsPrimary) != null)
                {
                    cmbDateSources.SelectedValue = dataSources.FirstOrDefault(p => p.IsPrimary).Id;
                }

                LoadSLCTables();
            }
            catch (Exception ex)
            {
                // Load failures are only logged, which can leave the view partly set up without
                // telling the user.
                LogHelper.LogMessage(ex.Message + Environment.NewLine + ex.StackTrace, "", "UserControl_Loaded");
            }
        }

        /// <summary>
        /// The list is cleared first so repeat calls do not add duplicates. The legacy schema
        /// (IsNewSLC false) offers the EOD tables and the new schema offers the SLC and SL tables;
        /// both include the two site close tables.
        /// </summary>
        private void LoadSLCTables()
        {
            cmbTables.Items.Clear();

            if (Config.ERP.EvlaViaCentral.IsNewSLC == false)
            {
                cmbTables.Items.Add("EODShipmentByOrder");
                cmbTables.Items.Add("EODShipmentDetail");
                cmbTables.Items.Add("EODShipmentInformation");
                cmbTables.Items.Add("EODShipmentPackage");
                cmbTables.Items.Add("EODSiteClose");
                cmbTables.Items.Add("EODSiteCloseDetail");
            }
            else
            {
                cmbTables.Items.Add("EODSiteClose");
                cmbTables.Items.Add("EODSiteCloseDetail");
                cmbTables.Items.Add("SLASN");
                cmbTables.Items.Add("SLCDocument");
                cmbTables.Items.Add("SLCEmailDetail");
                cmbTables.Items.Add("SLCEvent");
                cmbTables.Items.Add("SLCEventDocument");
                cmbTables.Items.Add("SLCOutput");
                cmbTables.Items.Add("SLCShipmentByOrder");
                cmbTables.Items.Add("SLCShipmentDetail");
                cmbTables.Items.Add("SLCShipmentInformation");
                cmbTables.Items.Add("SLCShipmentPackage");
                cmbTables.Items.Add("SLCShipmentPackageContent");
                cmbTables.Items.Add("SLInternationalDocumentation");
                cmbTables.Items.Add("SLInternationalGood");
                cmbTables.Items.Add("SLShipFrom");
                cmbTables.Items.Add("SLShipTo");
                cmbTables.Items.Add("SLShipmentLTLDetail");
                cmbTables.Items.Add("SLParcel");
            }         
        }

        private void btnExecute_Click(object sender, RoutedEventArgs e)
        {
            if (cmbDateSources.SelectedValue == null)
            {
                EvlaViaMessageBox.Show("Please select any data source", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            //validation
            var repoerpdatasource = new ERPDataSourceRepository();
            var dataSourceValue = Convert.ToInt64(cmbDateSources.SelectedValue);
            var selectedValIsSLC = false;
            // Value 0 is the central database, and the keyword check below is skipped for it.
            if (dataSourceValue == 0)
            {
                selectedValIsSLC = true;
            }

            // Any other source must pass IsSQLValid on the trimmed, lowercased text before
            // anything runs.
            if (!selectedValIsSLC && !IsSQLValid(txtSQL.Text.Trim().ToLower()))
            {
                EvlaViaMessageBox.Show("You aren't allowed to use SQL commands (Insert, Update, Delete)", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The index is read now on the UI thread, because the worker cannot touch the combo
            // box.
            var dataSourceIndex = cmbDateSources.SelectedIndex;

            var bw = new BackgroundWorker();

            //initial worker
            bw.DoWork += (o, ea) =>
            {
                try
                {
                    var dtResults = new DataTable();

                    var SQL = "";
                    // DoWork runs on a pool thread, so the text box is read through the
                    // Dispatcher.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        SQL = txtSQL.Text.Trim();
                    }));

                    if (SQL == string.Empty)
                    {
                        Dispatcher.Invoke(new Action(() =>
                        {
                            EvlaViaMessageBox.Show("Please enter SQL", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                        }));

                        // Returning here still raises RunWorkerCompleted, which re-enables the
                        // controls.
                        return;
                    }

                    // Starts from the Syspro helper's connection for this id. Acclaim with the
                    // first list entry switches to the Acclaim helper, and value 0 overrides both
                    // with the central connection string because it is checked last.
                    var connectionString = (Config.ERP.Syspro as DbHelper).GetADONetConnectionStringById(dataSourceValue);
                    if (Config.License.ERPName == Common.Enums.ERPName.Acclaim.ToString() && dataSourceIndex == 0)
                    {
                        connectionString = (Config.ERP.Acclaim as DbHelper).GetADONetConnectionStringById(dataSourceValue);
                    }

                    if (dataSourceValue == 0)
                    {
                        connectionString = Config.ERP.EvlaViaCentral.GetConnectionString();
                    }

                    // That same case, Acclaim with the first entry, is queried over ODBC; every
                    // other case goes through SqlClient.
                    if (Config.License.ERPName == Common.Enums.ERPName.Acclaim.ToString() && dataSourceIndex == 0)
                    {
                        var odbcHelper = new OdbcClientHelper(connectionString);
                        dtResults = odbcHelper.GetDataTable(SQL);
                    }
                    else
                    {
                        var sqlHelper = new SqlClientHelper(connectionString);
                        dtResults = sqlHelper.GetDataTable(SQL);
                    }

                    Dispatcher.Invoke(new Action(() =>
                    {
                        dgResults.Visibility = Visibility.Visible;
                        dgResults.ItemsSource = dtResults.DefaultView;
                        // For example, a 100-row result shows "100 records found".
                        lblRecordsFound.Content = dtResults.DefaultView.Count + " records found";
                    }));
                }
                catch (Exception ex)
                {
                    // Errors are caught here, so the worker completes normally and the user sees
                    // only the exception message.
                    LogHelper.LogMessage(ex.ToString(), "", "btnExecute_Click");
                    Dispatcher.Invoke(new Action(() =>
                    {
                        EvlaViaMessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                    }));
                }

            };

            //completion callback
            bw.RunWorkerCompleted += (o, ea) =>
            {
                // BackgroundWorker raises this on the UI thread it was started from, so controls
                // can be set directly.
                this.loadingControl.IsAdornerVisible = false;
                this.dgResults.IsEnabled = this.txtSQL.IsEnabled = this.btnExecute.IsEnabled = true;
            };

            // Called from the UI thread, this Invoke runs at once, so the adorner shows and the
            // controls lock before the worker starts.
            Dispatcher.Invoke(new Action(() =>
            {
                this.loadingControl.IsAdornerVisible = true;
                this.dgResults.IsEnabled = this.txtSQL.IsEnabled = this.btnExecute.IsEnabled = false;
            }));
            bw.RunWorkerAsync();
        }

        private void dgResults_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // GetIndex is zero-based, so the first row reads "1". The header is set each time a
            // row container is loaded.
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }

        /// <summary>
        /// Returns false if any of the six keywords appears as a whole word; callers pass
        /// lowercased text, so case does not matter. Because of \b on both sides, "select * from
        /// updates" passes while "update t set x = 1" fails.
        /// </summary>
        private bool IsSQLValid(string sql)
        {
            var keywords = new List<string>();
            keywords.Add("insert");
            keywords.Add("update");
            keywords.Add("delete");
            keywords.Add("create");
            keywords.Add("alter");
            keywords.Add("drop");

            foreach (var key in keywords)
            {
                if (System.Text.RegularExpressions.Regex.IsMatch(sql, @"\b" + key + @"\b"))
                {
                    return false;
                }
            }

            return true;
        }

        private void cmbDateSources_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The table list is hidden first so that it shows only for value 0, the central
            // database.
            lblTableHeading.Visibility = cmbTables.Visibility = Visibility.Hidden;
            if (cmbDateSources.SelectedValue == null) return;

            if (Convert.ToInt64(cmbDateSources.SelectedValue) == 0)
            {
                lblTableHeading.Visibility = cmbTables.Visibility = Visibility.Visible;
            }

            // If a table is already chosen, switching back to the central source runs that table's
            // query again.
            if (cmbTables.SelectedValue is string && cmbTables.Visibility == Visibility.Visible)
            {
                // Both handlers ignore their arguments, so nulls are passed.
                cmbTables_SelectionChanged(null, null);
            }
        }

        private void cmbTables_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (cmbTables.SelectedValue == null) return;
            // Picking SLCEvent gives "Select top 100 * from SLCEvent Order by Id desc", the 100
            // highest Ids, and the query is run at once.
            txtSQL.Text = $"Select top 100 * from " + cmbTables.SelectedValue.ToString() + " Order by Id desc";
            btnExecute_Click(null, null);
        }
    }
}
