/*
 * A WPF dialog that maps up to five report parameters to shipment-information property names and
 * picks ERP data sources for the main report and up to four subreports, saving both through
 * repositories. On load, LoadParameters and LoadDataSources fill fixed, numbered rows from the
 * lists given to the constructor and match each row to a stored record by name. Hidden id text
 * boxes carry each row's stored record id, and save reads them back to decide whether to update a
 * record or add one. Save edits the loaded lists in place, passes each whole list to UpdateAll,
 * then reloads both sections.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers.Reports;
using EvlaVia.Library.Objects;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
	/// <summary>
	/// Interaction logic for ReportParameterWindow.xaml
	/// </summary>
	public partial class ReportParameterWindow : Window
	{
		/// <summary>
		/// Identifies the document whose parameters and data sources are edited; zero means the
		/// document is not saved yet, and save refuses to run.
		/// </summary>
		private int customerReportingId = 0;
		private List<ReportParameter> ReportParameters = new List<ReportParameter>();
		/// <summary>
		/// Stored parameter records for this document, refreshed by each LoadParameters and edited
		/// in place by save before being passed to UpdateAll.
		/// </summary>
		private List<DocumentParameter> lstDocumentParameters = new List<DocumentParameter>();
		/// <summary>
		/// Stored data-source records for this document, refreshed by each LoadDataSources; the
		/// main-report entry is found by its IsMainReport flag, not by id.
		/// </summary>
		private List<ReportDataSource> lstReportDataSources = new List<ReportDataSource>();
		private DocumentParameterRepository documentParameterRepository = new DocumentParameterRepository();
		private ReportDataSourceRepository reportDataSourceRepository = new ReportDataSourceRepository();
		/// <summary>
		/// Subreport names, in order; the first four fill the subreport rows and any beyond that
		/// are ignored.
		/// </summary>
		private List<string> SubReports = new List<string>();

		/// <summary>
		/// Keeps references to the caller's lists rather than copies; their order decides which
		/// numbered row each parameter or subreport fills.
		/// </summary>
		public ReportParameterWindow(int customerReportingId, List<ReportParameter> lstParameters, List<string> lstSubReports)
		{
			InitializeComponent();

			ReportParameters = lstParameters;
			SubReports = lstSubReports;
			this.customerReportingId = customerReportingId;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Parameters load first; data sources must load after the ItemsSource assignments
			// below, because LoadDataSources sets SelectedValue on these combos and reads their
			// ItemsSource for the primary-source fallback.
			LoadParameters();

			// Data Source
			var lstERPDataSources = new ERPDataSourceRepository().GetAllQualifiedConnections(true);
			// WPF throws if Items is not empty when ItemsSource is set, so the combos are cleared
			// first.
			cmbDataSource1.Items.Clear();
			cmbDataSource2.Items.Clear();
			cmbDataSource3.Items.Clear();
			cmbDataSource4.Items.Clear();

			// A blank entry with Id -1 at index 0 lets the user choose no data source; save also
			// writes -1 when nothing is selected. All five combos share this one list instance.
			lstERPDataSources.Insert(0, new ERPDataSource() { Id = -1, DatabaseName = "" });
			cmbDataSource1.ItemsSource = lstERPDataSources;
			cmbDataSource2.ItemsSource = lstERPDataSources;
			cmbDataSource3.ItemsSource = lstERPDataSources;
			cmbDataSource4.ItemsSource = lstERPDataSources;
			cmbMainReportDataSource.ItemsSource = lstERPDataSources;

			LoadDataSources();
		}

		private void LoadDataSources()
		{
			// Subreport rows start disabled and are enabled one by one below, so rows beyond the
			// number of subreports stay disabled.
			cmbDataSource1.IsEnabled = spRDParameter2.IsEnabled = spRDParameter3.IsEnabled = spRDParameter4.IsEnabled = false;

			lstReportDataSources = reportDataSourceRepository.GetByDocumentId(customerReportingId);

			var rd_main = lstReportDataSources.FirstOrDefault(p => p.IsMainReport);

			if (rd_main != null)
			{
				cmbMainReportDataSource.SelectedValue = rd_main.DataSourceId;
				tbMainReportId.Text = rd_main.Id.ToString();
			}
			else
			{
				// With no stored main-report record, the main combo defaults to the primary ERP
				// source. cmbDataSource1's ItemsSource is the same list the main combo uses.
				var db = (cmbDataSource1.ItemsSource as List<ERPDataSource>)?.FirstOrDefault(p => p.IsPrimary);
				if (db != null)
				{
					cmbMainReportDataSource.SelectedValue = db.Id;
				}
			}


			// i maps each subreport to its row: the first name goes to row 1, the second to row 2,
			// and so on. Names past the fourth match no branch.
			int i = 1;
			foreach (var parm in SubReports)
			{
				// Stored records are matched by subreport name; if names repeat, the first match
				// wins.
				var rd = lstReportDataSources.FirstOrDefault(p => p.SubReportName == parm);

				if (i == 1)
				{
					cmbDataSource1.IsEnabled = true;
					lblSRName1.Text = parm;
					if (rd != null)
					{
						cmbDataSource1.SelectedValue = rd.DataSourceId;
						tbRDId1.Text = rd.Id.ToString();
					}
				}
				else if (i == 2)
				{
					spRDParameter2.IsEnabled = true;
					lblSRName2.Text = parm;
					if (rd != null)
					{
						cmbDataSource2.SelectedValue = rd.DataSourceId;
						tbRDId2.Text = rd.Id.ToString();
					}
				}
				else if (i == 3)
				{
					spRDParameter3.IsEnabled = true;
					lblSRName3.Text = parm;
					if (rd != null)
					{
						cmbDataSource3.SelectedValue = rd.DataSourceId;
						tbRDId3.Text = rd.Id.ToString();
					}

				}
				else if (i == 4)
				{
					spRDParameter4.IsEnabled = true;
					lblSRName4.Text = parm;
					if (rd != null)
					{
						cmbDataSource4.SelectedValue = rd.DataSourceId;
						tbRDId4.Text = rd.Id.ToString();
					}
				}

				i++;
			}
		}

		private void LoadParameters()
		{
			// Each combo gets a blank first item, so a parameter can be left unmapped; saving that
			// blank item stores an empty mapped field name.
			cmbSFParameter1.Items.Clear();
			cmbSFParameter1.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = "" });
			cmbSFParameter2.Items.Clear();
			cmbSFParameter2.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = "" });
			cmbSFParameter3.Items.Clear();
			cmbSFParameter3.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = "" });
			cmbSFParameter4.Items.Clear();
			cmbSFParameter4.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = "" });
			cmbSFParameter5.Items.Clear();
			cmbSFParameter5.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = "" });

			// Only the SLC entity named SLCShipmentInformation supplies choices, and the same
			// property names are added to all five combos in the same order.
			foreach (EvlaViaEntity se in new ObjectGetter().GetAllProperties(null, null).Where(p => p.EntityType == EvlaViaEntityType.SLC).ToList())
			{
				if (se.EntityName == "SLCShipmentInformation")
				{
					foreach (EntityProperty item in se.EntityProperties)
					{
						cmbSFParameter1.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = item.PropertyName });
						cmbSFParameter2.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = item.PropertyName });
						cmbSFParameter3.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = item.PropertyName });
						cmbSFParameter4.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = item.PropertyName });
						cmbSFParameter5.Items.Add(new System.Windows.Controls.ComboBoxItem() { Content = item.PropertyName });
					}
				}
			}
			// Rows 2 to 5 are disabled and re-enabled only as parameters exist for them. Row 1 is
			// never disabled here, even with no parameters.
			spParameter2.IsEnabled = spParameter3.IsEnabled = spParameter4.IsEnabled = spParameter5.IsEnabled = false;

			lstDocumentParameters = documentParameterRepository.GetByDocumentId(customerReportingId);

			int i = 1;
			foreach (var parm in ReportParameters)
			{
				// A stored record is matched by parameter name; if no record matches, the row
				// keeps the report's own value and no id is written.
				var dp = lstDocumentParameters.FirstOrDefault(p => p.ParameterName == parm.Name);

				if (i == 1)
				{
					lblRParameter1.Text = parm.Name;
					// The report's own value is shown first and then replaced by the stored value
					// when a record exists. For example, with a stored value "10" and a report
					// value "5", the box shows "10".
					tbParameterValue1.Text = parm.Value == null ? "" : parm.Value.ToString();
					if (dp != null)
					{
						cmbSFParameter1.Text = dp.MappedFieldName;
						tbId1.Text = dp.Id.ToString();
						tbParameterValue1.Text = dp.ParameterValue;
					}
				}
				else if (i == 2)
				{
					spParameter2.IsEnabled = true;
					lblRParameter2.Text = parm.Name;
					tbParameterValue2.Text = parm.Value == null ? "" : parm.Value.ToString();
					if (dp != null)
					{
						cmbSFParameter2.Text = dp.MappedFieldName;
						tbId2.Text = dp.Id.ToString();
						tbParameterValue2.Text = dp.ParameterValue;
					}
				}
				else if (i == 3)
				{
					spParameter3.IsEnabled = true;
					lblRParameter3.Text = parm.Name;
					tbParameterValue3.Text = parm.Value == null ? "" : parm.Value.ToString();
					if (dp != null)
					{
						cmbSFParameter3.Text = dp.MappedFieldName;
						tbId3.Text = dp.Id.ToString();
						tbParameterValue3.Text = dp.ParameterValue;
					}

				}
				else if (i == 4)
				{
					spParameter4.IsEnabled = true;
					lblRParameter4.Text = parm.Name;
					tbParameterValue4.Text = parm.Value == null ? "" : parm.Value.ToString();
					if (dp != null)
					{
						cmbSFParameter4.Text = dp.MappedFieldName;
						tbId4.Text = dp.Id.ToString();
						tbParameterValue4.Text = dp.ParameterValue;
					}
				}
				else if (i == 5)
				{
					spParameter5.IsEnabled = true;
					lblRParameter5.Text = parm.Name;
					tbParameterValue5.Text = parm.Value == null ? "" : parm.Value.ToString();
					if (dp != null)
					{
						cmbSFParameter5.Text = dp.MappedFieldName;
						tbId5.Text = dp.Id.ToString();
						tbParameterValue5.Text = dp.ParameterValue;
					}
				}

				i++;
			}
		}

		private void btnSave_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// Parameter and data-source records are keyed to the document id, so nothing can be
			// stored until the document exists.
			if (customerReportingId == 0)
			{
				EvlaViaMessageBox.Show("Please save document first to setup report parameter.", "", MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// In any mode other than PC, the settings are shared beyond this PC, so the user must
			// confirm first.
			if (Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
			{
				if (EvlaViaMessageBox.Show($"Any changes you make will apply to all PCs using {Config.License.CustomerPC.ConfigMode} Mode within this {Config.License.CustomerPC.ConfigMode}.{Environment.NewLine}{Environment.NewLine}Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
					return;
			}

			// Without configuration access, the password dialog must return true before anything
			// is saved.
			if (!Config.IsConfigurationAccess)
			{
				var windowPasswordProtection = new PasswordProtectionWindow("CustomerCofig");
				var result = windowPasswordProtection.ShowDialog();
				if (!result.Value || !result.HasValue)
				{
					return;
				}
			}

			System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

			int i = 1;
			foreach (var parm in ReportParameters)
			{
				// Only five parameter rows exist, so parameters past the fifth are not saved.
				if (i > 5)
					break;

				long id = -1;
				string parameterName = "";
				string parameterValue = "";
				System.Windows.Controls.ComboBoxItem mappedItem = new System.Windows.Controls.ComboBoxItem();

				if (i == 1)
				{
					id = Convert.ToInt64(tbId1.Text);
					parameterName = lblRParameter1.Text;
					parameterValue = tbParameterValue1.Text;
					mappedItem = cmbSFParameter1.SelectedItem as System.Windows.Controls.ComboBoxItem;
				}
				else if (i == 2)
				{
					id = Convert.ToInt64(tbId2.Text);
					parameterName = lblRParameter2.Text;
					parameterValue = tbParameterValue2.Text;
					mappedItem = cmbSFParameter2.SelectedItem as System.Windows.Controls.ComboBoxItem;
				}
				else if (i == 3)
				{
					id = Convert.ToInt64(tbId3.Text);
					parameterName = lblRParameter3.Text;
					parameterValue = tbParameterValue3.Text;
					mappedItem = cmbSFParameter3.SelectedItem as System.Windows.Controls.ComboBoxItem;
				}
				else if (i == 4)
				{
					id = Convert.ToInt64(tbId4.Text);
					parameterName = lblRParameter4.Text;
					parameterValue = tbParameterValue4.Text;
					mappedItem = cmbSFParameter4.SelectedItem as System.Windows.Controls.ComboBoxItem;
				}
				else if (i == 5)
				{
					id = Convert.ToInt64(tbId5.Text);
					parameterName = lblRParameter5.Text;
					parameterValue = tbParameterValue5.Text;
					mappedItem = cmbSFParameter5.SelectedItem as System.Windows.Controls.ComboBoxItem;
				}

				string mappedValue = "";
				if (mappedItem != null)
				{
					mappedValue = mappedItem.Content.ToString();
				}

				// The id read from the row's hidden box decides the action: a matching record gets
				// its mapped field name updated, and otherwise a new record is added with the
				// row's name, value and mapping.
				var dp = lstDocumentParameters.FirstOrDefault(p => p.Id == id);
				if (dp == null)
				{
					lstDocumentParameters.Add(new DocumentParameter() { CustomerReporting_Id = customerReportingId, ParameterName = parameterName, ParameterValue = parameterValue, MappedFieldName = mappedValue });
				}
				else
				{
					dp.MappedFieldName = mappedValue;
				}

				i++;
			}

			// UpdateAll receives the whole list, both old and new records. LoadParameters then
			// rereads from the repository, so the rows and id boxes show what is stored.
			documentParameterRepository.UpdateAll(lstDocumentParameters);
			LoadParameters();


			// Data sources
			i = 1;

			// -1 stands for no selection, the same Id as the blank entry inserted on load.
			int selectedDBValue = -1;
			if (cmbMainReportDataSource.SelectedValue != null)
				selectedDBValue = Convert.ToInt32(cmbMainReportDataSource.SelectedValue);

			var rd_main = lstReportDataSources.FirstOrDefault(p => p.IsMainReport);
			if (rd_main == null)
			{
				// With no main-report record yet, one is created named "Main Report" with
				// IsMainReport set. Later saves find it by that flag.
				lstReportDataSources.Add(new ReportDataSource() { CustomerReporting_Id = customerReportingId, SubReportName = "Main Report", DataSourceId = selectedDBValue, IsMainReport = true });
			}
			else
			{
				rd_main.DataSourceId = selectedDBValue;
			}

			foreach (var parm in SubReports)
			{
				// Only four subreport rows exist, so later subreports are not saved.
				if (i > 4)
					break;

				long id = -1;
				string subReportName = "";
				selectedDBValue = -1;
				if (i == 1)
				{
					id = Convert.ToInt64(tbRDId1.Text);
					subReportName = lblSRName1.Text;
					if (cmbDataSource1.SelectedValue != null)
						selectedDBValue = Convert.ToInt32(cmbDataSource1.SelectedValue);
				}
				else if (i == 2)
				{
					id = Convert.ToInt64(tbRDId2.Text);
					subReportName = lblSRName2.Text;
					if (cmbDataSource2.SelectedValue != null)
						selectedDBValue = Convert.ToInt32(cmbDataSource2.SelectedValue);
				}
				else if (i == 3)
				{
					id = Convert.ToInt64(tbRDId3.Text);
					subReportName = lblSRName3.Text;
					if (cmbDataSource3.SelectedValue != null)
						selectedDBValue = Convert.ToInt32(cmbDataSource3.SelectedValue);
				}
				else if (i == 4)
				{
					id = Convert.ToInt64(tbRDId4.Text);
					subReportName = lblSRName4.Text;
					if (cmbDataSource4.SelectedValue != null)
						selectedDBValue = Convert.ToInt32(cmbDataSource4.SelectedValue);
				}

				// As with parameters, the hidden id decides between updating the stored data
				// source and adding a new record for this subreport name.
				var rd = lstReportDataSources.FirstOrDefault(p => p.Id == id);
				if (rd == null)
				{
					lstReportDataSources.Add(new ReportDataSource() { CustomerReporting_Id = customerReportingId, SubReportName = subReportName, DataSourceId = selectedDBValue, IsMainReport = false });
				}
				else
				{
					rd.DataSourceId = selectedDBValue;
				}

				i++;
			}

			reportDataSourceRepository.UpdateAll(lstReportDataSources);
			// Reloading refreshes the rows and id boxes from the repository after saving.
			LoadDataSources();

			System.Windows.Input.Mouse.OverrideCursor = null;
			EvlaViaMessageBox.Show("Report Parameters & Data Sources are successfully saved.");
		}

		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove is only valid while the left button is down, so it is called only in that
			// state; this lets the user drag the window by clicking on it.
			if (e.ButtonState == MouseButtonState.Pressed)
				DragMove();
		}

		private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
		{
			Close();
		}
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			Close();
		}
	}
}
