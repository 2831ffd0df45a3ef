/*
 * A WPF dialog that ties one stored document's main report and up to five named subreports to data
 * sources chosen from the qualified ERP connections. On load, all six combo boxes share one
 * connection list, and LoadParameters fills the slot labels, selections and id text boxes from the
 * ReportDataSource rows stored for the document id given to the constructor. Saving reads the
 * slots back in the same order, updates the matching rows or appends new ones, writes the whole
 * list through the repository and reloads the form. The id text boxes carry row ids from load to
 * save, so saving depends on LoadParameters having run first.
 */
namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral {
    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Configuration.Repository;
    using EvlaVia.UI.Windows;
    using EvlaVia.WPF.UserControls.Prompts;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    /// <summary>
    /// Interaction logic for ReportDataSourceWindow.xaml
    /// </summary>
    public partial class ReportDataSourceWindow : Window {
        /// <summary>
        /// Zero means the document has no stored id yet, and saving is refused in that state.
        /// </summary>
        private int customerReportingId = 0;
        /// <summary>
        /// Position decides the slot: the first name fills slot 1, the second slot 2 and so on, and
        /// load shows only the first five.
        /// </summary>
        private List<string> SubReports = new List<string>();
        /// <summary>
        /// Holds the rows loaded for the document, and saving changes these same objects in place
        /// before writing them back.
        /// </summary>
        private List<ReportDataSource> lstReportDataSources = new List<ReportDataSource>();
        private ReportDataSourceRepository reportDataSourceRepository = new ReportDataSourceRepository();

        public ReportDataSourceWindow(int customerReportingId, List<string> lstSubReports) {
            this.InitializeComponent();
            this.SubReports = lstSubReports;
            this.customerReportingId = customerReportingId;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            // One list is shared as the ItemsSource of every combo box, so every slot offers the
            // same connections.
            var lstDataSources = new ERPDataSourceRepository().GetAllQualifiedConnections(true);

            // WPF throws InvalidOperationException when ItemsSource is set while Items still holds
            // entries, so each box is emptied first.
            this.cmbDataSource1.Items.Clear();
            this.cmbDataSource2.Items.Clear();
            this.cmbDataSource3.Items.Clear();
            this.cmbDataSource4.Items.Clear();
            this.cmbDataSource5.Items.Clear();

            this.cmbDataSource1.ItemsSource = lstDataSources;
            this.cmbDataSource2.ItemsSource = lstDataSources;
            this.cmbDataSource3.ItemsSource = lstDataSources;
            this.cmbDataSource4.ItemsSource = lstDataSources;
            this.cmbDataSource5.ItemsSource = lstDataSources;
            this.cmbMainReportDataSource.ItemsSource = lstDataSources;

            // Runs after the ItemsSource assignments so that setting SelectedValue can find a
            // matching item.
            this.LoadParameters();
        }

        private void LoadParameters() {
            // Slot 1 stays enabled, and slots 2 to 5 are switched on below only when a subreport
            // name reaches them.
            this.spParameter2.IsEnabled = this.spParameter3.IsEnabled = this.spParameter4.IsEnabled = this.spParameter5.IsEnabled = false;
            // Replaces the list with fresh rows from the repository, and the reload after a save
            // relies on this to pick up the stored rows.
            this.lstReportDataSources = this.reportDataSourceRepository.GetByDocumentId(this.customerReportingId);

            // The main report is the row flagged IsMainReport, and its id goes into
            // tbMainReportId.
            var mainReport = this.lstReportDataSources.FirstOrDefault(p => p.IsMainReport == true);
            if (mainReport != null) {
                this.cmbMainReportDataSource.SelectedValue = mainReport.DataSourceId;
                this.tbMainReportId.Text = mainReport.Id.ToString();
            }

            // Maps list position to a slot: with SubReports ["A", "B"], slot 1 is labelled A, slot
            // 2 is enabled and labelled B, and slots 3 to 5 stay disabled.
            var indx = 1;
            foreach (var parm in this.SubReports) {
                // Rows are matched by subreport name here, and when none matches, the slot's combo
                // box and id box are left untouched.
                var existingParam = this.lstReportDataSources.FirstOrDefault(p => p.SubReportName == parm);
                if (indx == 1) {
                    this.lblSRName1.Content = parm;
                    if (existingParam != null) {
                        this.cmbDataSource1.SelectedValue = existingParam.DataSourceId;
                        this.tbId1.Text = existingParam.Id.ToString();
                    }
                } else if (indx == 2) {
                    this.spParameter2.IsEnabled = true;
                    this.lblSRName2.Content = parm;
                    if (existingParam != null) {
                        this.cmbDataSource2.SelectedValue = existingParam.DataSourceId;
                        this.tbId2.Text = existingParam.Id.ToString();
                    }
                } else if (indx == 3) {
                    this.spParameter3.IsEnabled = true;
                    this.lblSRName3.Content = parm;
                    if (existingParam != null) {
                        this.cmbDataSource3.SelectedValue = existingParam.DataSourceId;
                        this.tbId3.Text = existingParam.Id.ToString();
                    }
                } else if (indx == 4) {
                    this.spParameter4.IsEnabled = true;
                    this.lblSRName4.Content = parm;
                    if (existingParam != null) {
                        this.cmbDataSource4.SelectedValue = existingParam.DataSourceId;
                        this.tbId4.Text = existingParam.Id.ToString();
                    }
                } else if (indx == 5) {
                    this.spParameter5.IsEnabled = true;
                    this.lblSRName5.Content = parm;
                    if (existingParam != null) {
                        this.cmbDataSource5.SelectedValue = existingParam.DataSourceId;
                        this.tbId5.Text = existingParam.Id.ToString();
                    }
                }

                indx += 1;
            }
        }

        private void btnSave_MouseDown(object sender, MouseButtonEventArgs e) {
            // Without a stored document id there is nothing to attach the rows to.
            if (this.customerReportingId == 0) {
                EvlaViaMessageBox.Show("Please save document first to setup report data sources.", "", MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Outside PC mode the settings are shared by other PCs, so the user must answer Yes to
            // go on.
            if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString()) {
                MessageBoxResult result = EvlaViaMessageBox.Show(
                    $"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} " +
                    $"Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}" +
                    $"Do you want to continue?",
                    "Confirm Changes",
                    MessageBoxButton.YesNo, MessageBoxImage.Asterisk);

                if (result != MessageBoxResult.Yes) {
                    return;
                }
            }

            // Without configuration access a password prompt must succeed, and closing or
            // cancelling it ends the save with nothing written.
            if (!Config.IsConfigurationAccess) {
                var passwordWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!(bool)passwordWindow.ShowDialog()) {
                    return;
                }
            }

            // Show busy cursor
            Mouse.OverrideCursor = Cursors.Wait;
            var indx = 1;
            // -1 stands for "no data source selected" and is stored as is.
            var dataSourceId = -1;
            if (this.cmbMainReportDataSource.SelectedValue != null) {
                dataSourceId = Convert.ToInt32(this.cmbMainReportDataSource.SelectedValue);
            }

            // Either appends a flagged row named "Main Report" for this document or updates the
            // one loaded earlier.
            var mainReport = this.lstReportDataSources.FirstOrDefault(p => p.IsMainReport == true);
            if (mainReport == null) {
                this.lstReportDataSources.Add(new ReportDataSource() {
                    CustomerReporting_Id = this.customerReportingId,
                    SubReportName = "Main Report",
                    DataSourceId = dataSourceId,
                    IsMainReport = true
                });
            } else {
                mainReport.DataSourceId = dataSourceId;
            }

            foreach (var parm in this.SubReports) {
                // Reset on every pass so that values from the previous slot don't carry over.
                var existingId = -1L;
                var existingSRName = "";
                dataSourceId = -1;
                if (indx == 1) {
                    // The row id comes from the text box filled during load, not from a name
                    // lookup.
                    existingId = Convert.ToInt64(this.tbId1.Text);
                    existingSRName = this.lblSRName1.Content.ToString();
                    if (this.cmbDataSource1.SelectedValue != null) {
                        dataSourceId = Convert.ToInt32(this.cmbDataSource1.SelectedValue);
                    }
                } else if (indx == 2) {
                    existingId = Convert.ToInt64(this.tbId2.Text);
                    existingSRName = this.lblSRName2.Content.ToString();
                    if (this.cmbDataSource2.SelectedValue != null) {
                        dataSourceId = Convert.ToInt32(this.cmbDataSource2.SelectedValue);
                    }
                } else if (indx == 3) {
                    existingId = Convert.ToInt64(this.tbId3.Text);
                    existingSRName = this.lblSRName3.Content.ToString();
                    if (this.cmbDataSource3.SelectedValue != null) {
                        dataSourceId = Convert.ToInt32(this.cmbDataSource3.SelectedValue);
                    }
                } else if (indx == 4) {
                    existingId = Convert.ToInt64(this.tbId4.Text);
                    existingSRName = this.lblSRName4.Content.ToString();
                    if (this.cmbDataSource4.SelectedValue != null) {
                        dataSourceId = Convert.ToInt32(this.cmbDataSource4.SelectedValue);
                    }
                } else if (indx == 5) {
                    existingId = Convert.ToInt64(this.tbId5.Text);
                    existingSRName = this.lblSRName5.Content.ToString();
                    if (this.cmbDataSource5.SelectedValue != null) {
                        dataSourceId = Convert.ToInt32(this.cmbDataSource5.SelectedValue);
                    }
                }

                // Here rows are matched by id. When no loaded row has that id, a new row is
                // appended that takes the slot label as its subreport name.
                var existingParam = this.lstReportDataSources.FirstOrDefault(p => p.Id == existingId);
                if (existingParam == null) {
                    this.lstReportDataSources.Add(new ReportDataSource() {
                        CustomerReporting_Id = this.customerReportingId,
                        SubReportName = existingSRName,
                        DataSourceId = dataSourceId,
                        IsMainReport = false
                    });
                } else {
                    existingParam.DataSourceId = dataSourceId;
                }

                indx += 1;
            }

            // Writes every row in the list in one call, both the changed rows and the appended
            // ones.
            this.reportDataSourceRepository.UpdateAll(this.lstReportDataSources);

            // Reloading refreshes the list and the id boxes from the repository, so a following
            // save matches the stored rows by id.
            this.LoadParameters();

            // Restore cursor
            Mouse.OverrideCursor = null;

            // Reached only after the repository call returns, since any exception thrown above
            // leaves this method before this point.
            EvlaViaMessageBox.Show("Report Parameters are successfully saved.");
        }

        /// <summary>
        /// Lets the user drag the window by pressing anywhere on it. DragMove throws unless the
        /// left button is down, hence the check.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if (e.ButtonState == MouseButtonState.Pressed) {
                this.DragMove();
            }
        }

        /// <summary>
        /// Closes without saving, so any unsaved selections are discarded.
        /// </summary>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Does the same as the close image, closing the window without writing anything.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }
    }
}
