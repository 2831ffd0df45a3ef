/*
 * Edits the document rules stored as customer reporting records, one tab for packing slips and one
 * for end-of-day documents, and saves them through the host window's save image. On load it takes
 * the title label, loading adorner and save image from the parent window, fills the trigger combo,
 * and checks the EOD schema, which can disable the whole control. It then binds the formula and
 * printer lists, loads the grid for the current tab, and fetches email templates in the background
 * before putting the first row into the editor. Two fields drive the form: documentId is 0 for a
 * new document or the Id of the loaded record, and currentTab decides which records load, what
 * ReportingType is saved and which fields the EndOfDay layout hides. Saving runs the confirmation
 * and password gates, then Validate, then an insert or update, then a grid reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using Newtonsoft.Json;
using EvlaVia.Common.Enums;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Models;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Reports;
using EvlaVia.Library.Reporting;
using EvlaVia.Library.SLC;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.UI.Controls.Configuration.SystemSetup;
using EvlaVia.UI.Controls.Shared.ComboboxTreeview;
using EvlaVia.UI.Controls.Shared.LoadingControl;
using EvlaVia.UI.Windows;
using EvlaVia.WPF.UserControls;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.UI.Controls.Configuration.Support.EvlaViaCentral
{
    /// <summary>
    /// Interaction logic for DocumentsControl.xaml
    /// </summary>
    public partial class DocumentsControl : UserControl
    {
        #region "Declarations"

        /// <summary>
        /// Starts as a stand-alone Image. UserControl_Loaded replaces it with the host window's
        /// "btnSave" image and hooks Img_MouseDown to it, and UserControl_Unloaded unhooks the
        /// handler from that same image.
        /// </summary>
        private Image img = new Image();
        /// <summary>
        /// Replaced on load by the host window's adorner. Every background worker here shows it
        /// before RunWorkerAsync and hides it first thing in RunWorkerCompleted.
        /// </summary>
        private AdornedControl loadingControl = new AdornedControl();
        private EvlaVia.Configuration.Repository.EvlaViaResourceRepository evlaViaResourceRepository = new EvlaVia.Configuration.Repository.EvlaViaResourceRepository();
        /// <summary>
        /// Printer mappings bound to cmbTargetPrinter. LoadTargetPrinters refills the list on load
        /// and again after the resource mapping window closes with OK.
        /// </summary>
        private List<EvlaVia.Configuration.Models.EvlaViaResourceMappingModel> lstEvlaViaResourceMapping = new List<EvlaVia.Configuration.Models.EvlaViaResourceMappingModel>();
        /// <summary>
        /// 0 means the form describes a new document, which imgAdd_MouseDown sets and SaveSettings
        /// inserts. Any other value is the Id of the record LoadData put in the form or
        /// SaveSettings just inserted, so the next save updates it. The parameter and data source
        /// windows and the orphan check for mapped parameters are keyed on it too.
        /// </summary>
        private int documentId = 0;
        /// <summary>
        /// Set only after InitializeComponent returns, so rdbtnType_Checked ignores Checked events
        /// that radio buttons raise while the XAML is still being built, before the elements it
        /// touches are all assigned.
        /// </summary>
        private bool isInitialized;
        /// <summary>
        /// Holds an SLCDocumentType name and starts on PACKINGSLIP. lblReportingTab_MouseUp
        /// switches it, and it is stored as ReportingType on save.
        /// </summary>
        private string currentTab = SLCDocumentType.PACKINGSLIP.ToString();
        private PackingSlipReporter packingSlipReport = new PackingSlipReporter();
        EvlaVia.Configuration.Repository.FormulaRepository formulaRepository = new EvlaVia.Configuration.Repository.FormulaRepository();
        /// <summary>
        /// Read from the AllowNonSynchronizedSLCDB app setting on load. When true, an
        /// unsynchronized EOD schema only shows a warning and the control stays usable.
        /// </summary>
        private bool isAllowNonSynchronizedSLCDB = false; 
        #endregion

        public DocumentsControl()
        {
            InitializeComponent();
            // Lets rdbtnType_Checked react from now on; see the field note.
            isInitialized = true;
        }

        #region "Events"

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Window parentWindow = Window.GetWindow(this);
            // Without a hosting window there is no title label, adorner or save image to use, so
            // nothing is wired up or loaded.
            if (parentWindow == null)
            {
                return;
            }
            Label lblPageTitle = parentWindow.FindName("lblPageTitle") as Label;
            this.loadingControl = parentWindow.FindName("loadingControl") as AdornedControl;
            // The save image belongs to the host window and is shared with other pages it shows,
            // so the handler added here is removed in UserControl_Unloaded.
            img = parentWindow.FindName("btnSave") as Image;
            img.Visibility = Visibility.Visible;
            img.MouseDown += Img_MouseDown;

            lblPageTitle.Content = "Documents Configuration";

            // Every TriggerEvent except Labels becomes an item. Content shows the enum's
            // description and Tag holds its name, and the rest of the control reads and sets the
            // selection as that name string, for example "Closeout".
            List<TriggerEvent> lstEvents = EnumHelper.EnumToList<TriggerEvent>();
            foreach (TriggerEvent evt in lstEvents)
            {
                if (evt != TriggerEvent.Labels)
                {
                    ComboBoxItem cmbTriggerEventItem = new ComboBoxItem();
                    cmbTriggerEventItem.Content = EnumHelper.GetEnumDescription(evt);
                    cmbTriggerEventItem.Tag = evt.ToString();
                    this.cmbTriggerEvent.Items.Add(cmbTriggerEventItem);
                }
            }

            // Compared in lower case, so "True" or "TRUE" also enable it, and any other text
            // leaves the default false.
            if (ConfigurationManager.AppSettings["AllowNonSynchronizedSLCDB"].ToLower() == "true")
            {
                isAllowNonSynchronizedSLCDB = true;
            }

            // The order matters. PerformComparer may disable the control, and LoadEmailTemplates
            // then returns early because spCustomerReporting inherits that disabled state. The
            // grid must be filled by LoadDocuments before the template worker finishes and reads
            // its first row.
            PerformComparer();
            LoadSettings();
            LoadDocuments();
            LoadEmailTemplates();
        }

        /// <summary>
        /// Reports whether the EOD tables schema is synchronized. With no configured connection
        /// string, the status image and label are hidden and no check runs. Otherwise the status
        /// shows a caution or tick image with matching text.
        /// </summary>
        private void PerformComparer()
        {
            if (EvlaVia.Configuration.Config.ERP.EvlaViaCentral.GetConnectionString() == string.Empty)
            {
                imgStatus.Visibility = Visibility.Collapsed;
                lblStatus.Visibility = Visibility.Collapsed;
                return;
            }

            SLCSchemaManager slcSchemaManager = new SLCSchemaManager();
            if (!slcSchemaManager.IsEODSchemaSynchronized())
            {
                imgStatus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/evlavia-caution-symbol.png"));
                lblStatus.Content = "EOD Tables Schema needs to be synchronized.";
                // Disabling the UserControl also disables every child in WPF, including
                // spCustomerReporting, which is what LoadEmailTemplates and Img_MouseDown test
                // before doing anything.
                if (!isAllowNonSynchronizedSLCDB)
                {
                    this.IsEnabled = false;
                    return;
                }
            }
            else
            {
                imgStatus.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/tick.png"));
                lblStatus.Content = "EOD Tables Schema is synchronized.";
            }
        }

        /// <summary>
        /// Fetches the customer's email templates off the UI thread and splits them by TemplateType
        /// into standard templates for cmbEmailTemplates and master templates for
        /// cmbMasterEmailTemplates. When the service call does not succeed, both combos are left as
        /// they were, but the completion handler still loads the first grid row.
        /// </summary>
        private void LoadEmailTemplates()
        {
            if (!this.spCustomerReporting.IsEnabled)
            {
                return;
            }

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                ApiHelper apiHelper = new ApiHelper();
                ServiceResponse serviceResponse = apiHelper.GetCustomerEmailTemplates(EvlaVia.Configuration.Config.License.EvlaViaCentralEndpoint, EvlaVia.Configuration.Config.License.CustomerId);
                if (serviceResponse.IsSucceeded)
                {
                    List<CustomerEmailTemplateModel> lstCustomerEmailTemplates = JsonConvert.DeserializeObject<List<CustomerEmailTemplateModel>>(serviceResponse.Message.ToString());
                    // DoWork runs on a thread-pool thread, while the combos belong to the UI
                    // thread, so the binding is marshalled back through the Dispatcher.
                    this.Dispatcher.Invoke(() =>
                    {
                        List<CustomerEmailTemplateModel> lstCustomerStandardEmailTemplates = lstCustomerEmailTemplates.Where(p=>(p.TemplateType == "StandardTemplate")).ToList();
                        // The first entry, with CustomerEmailTemplateId -1 and a blank-looking
                        // name, stands for "no template". imgAdd_MouseDown selects it by setting
                        // SelectedValue to -1, and Validate rejects -1 as no choice made.
                        lstCustomerStandardEmailTemplates.Insert(0, new CustomerEmailTemplateModel() { CustomerEmailTemplateId = -1, TemplateName = "                                                                          " });
                        cmbEmailTemplates.ItemsSource = lstCustomerStandardEmailTemplates;
                        cmbEmailTemplates.SelectedValuePath = "CustomerEmailTemplateId";
                        cmbEmailTemplates.DisplayMemberPath = "TemplateName";

                        List<CustomerEmailTemplateModel> lstCustomerMasterEmailTemplates = lstCustomerEmailTemplates.Where(p => (p.TemplateType == "MasterTemplate")).ToList();
                        lstCustomerMasterEmailTemplates.Insert(0, new CustomerEmailTemplateModel() { CustomerEmailTemplateId = -1, TemplateName = "                                                                          " });
                        cmbMasterEmailTemplates.ItemsSource = lstCustomerMasterEmailTemplates;
                        cmbMasterEmailTemplates.SelectedValuePath = "CustomerEmailTemplateId";
                        cmbMasterEmailTemplates.DisplayMemberPath = "TemplateName";
                    });
                }
            };
            // Runs on the UI thread after DoWork ends. It fills the editor from the first grid
            // row, which exists because LoadDocuments always pads the grid to at least 20 rows.
            // When there are no saved documents that row is a placeholder with Id -1, and LoadData
            // turns it into a new-document form.
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                var lstDocuments = this.DocumentsDataGrid.ItemsSource as List<EvlaViaCentralDocument>;
                LoadData(lstDocuments.FirstOrDefault());
            };
            loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// The combo's SelectedValuePath is EvlaViaResource_Id, which is what LoadData assigns from
        /// Resource_Id and SaveSettings converts back to an int.
        /// </summary>
        private void LoadTargetPrinters()
        {
            lstEvlaViaResourceMapping = evlaViaResourceRepository.GetAllEvlaViaResourceMappingByType("Printer");
            this.cmbTargetPrinter.ItemsSource = lstEvlaViaResourceMapping;
            this.cmbTargetPrinter.SelectedValuePath = "EvlaViaResource_Id";
        }

        /// <summary>
        /// The Document If picker is limited to formulas that return bool in the PackingSlip
        /// category. These properties are set before Bind, which builds the list from them.
        /// </summary>
        private void LoadSettings()
        {
            this.cbxHTMLFormula.IsDisplayFormulaOnly = true;
            this.cbxHTMLFormula.FormulaReturnType = typeof(bool);
            this.cbxHTMLFormula.FormulaCategoryType = EvlaViaCentralFormulaType.PackingSlip.ToString();
            this.cbxHTMLFormula.Bind();

            LoadTargetPrinters();

            // Processing Formula
            List<EvlaVia.Configuration.Entities.Formula> lstPSFormula = new List<EvlaVia.Configuration.Entities.Formula>();
            // Keeps formulas whose DataType equals typeof(void).Name, which is "Void", in the
            // EODCloseout category.
            lstPSFormula = this.formulaRepository.GetFormulas().Where(p => (p.DataType == typeof(void).Name) && (p.FormulaCategoryType == (EvlaViaCentralFormulaType.EODCloseout.ToString()))).ToList();
            foreach (var formulaitem in lstPSFormula)
            {
                // The "Formula." prefix is what cbxProcessingFormula_SelectionChanged and
                // imgInfo_MouseDown_1 look for before showing or opening a formula.
                formulaitem.Description = "Formula." + formulaitem.Name;
            }
            // The blank first entry is the "none" choice that imgAdd_MouseDown and LoadData select
            // by setting SelectedValue to "".
            lstPSFormula.Insert(0, new EvlaVia.Configuration.Entities.Formula() { Name = "", Description = ""});

            this.cbxProcessingFormula.ItemsSource = lstPSFormula;
        }

        /// <summary>
        /// Rebuilds the grid for currentTab from the stored records and keeps the row for
        /// documentId selected. Index is the 0-based row position and SerialNo the 1-based number
        /// padded to two digits, so the third record gets Index 2 and SerialNo "03".
        /// </summary>
        private void LoadDocuments()
        {
            List<EvlaViaCentralDocument> lstDocuments = new List<EvlaViaCentralDocument>();

            EvlaVia.Configuration.Repository.CustomerReportingRepository repository = new EvlaVia.Configuration.Repository.CustomerReportingRepository();
            List<EvlaVia.Configuration.Entities.CustomerReporting> lstCustomerReporting = repository.GetByType(this.currentTab);
            int index = 1;
            foreach (EvlaVia.Configuration.Entities.CustomerReporting customerReporting in lstCustomerReporting.ToList())
            {
                string output = customerReporting.Output;
                // Converts stored output names to the grid's display text: EmailAndPrint becomes
                // "Email+Print" and Print stays "Print". Other values such as Email or Void pass
                // through unchanged, and LoadData matches on these display strings.
                if (output == ReportingOutput.EmailAndPrint.ToString())
                {
                    output = "Email+Print";
                }
                else if (output == ReportingOutput.Print.ToString())
                {
                    output = "Print";
                }

                lstDocuments.Add(new EvlaViaCentralDocument()
                {
                    Id = customerReporting.Id,
                    DocumentIf = customerReporting.DocumentIf,
                    EmailAddress = customerReporting.EmailAddress,
                    EmailTemplateId = customerReporting.EmailTemplateId,
                    NoOfCopies = customerReporting.NoOfCopies,
                    Index = index - 1,
                    OrderMethod = customerReporting.OrderMethod,
                    Output = output,
                    ReportingType = customerReporting.ReportingType,
                    ReportName = customerReporting.ReportName,
                    ReportPath = customerReporting.ReportPath,
                    SerialNo = index.ToString().PadLeft(2, '0'),
                    TargetFolder = customerReporting.TargetFolder,
                    Resource_Id = customerReporting.Resource_Id,
                    TriggerEvent = customerReporting.TriggerEvent,
                    Type = customerReporting.Type,
                    IsProcessingFormula = customerReporting.IsProcessingFormula,
                    ProcessingFormula = customerReporting.ProcessingFormula,
                    IsAllowReprint = customerReporting.IsAllowReprint ,
                    Visibility = Visibility.Visible
                });

                index += 1;
            }

            // Pads the grid to 20 rows with hidden placeholder rows that have Id -1. For example,
            // 3 records get 17 placeholders with Index 3 to 19, and 20 or more records get none.
            // LoadData and DocumentsDataGrid_SelectionChanged treat Id -1 as an empty row.
            int count = lstDocuments.Count;
            if (count < 20)
            {
                for (int i = 1; i <= 20 - count; i++)
                {
                    lstDocuments.Add(new EvlaViaCentralDocument()
                    {
                        Id = -1,
                        Index = index - 1,
                        ReportName = "",
                        ReportPath = "",
                        DocumentIf = "",                       
                        OrderMethod = "",
                        TargetFolder = "",
                        TargetPrinter = "",
                        Output = "",
                        ProcessingFormula = "",
                        EmailTemplateId = -1,
                        Type = ReportType.CrystalReport.ToString(),
                        ReportingType = SLCDocumentType.PACKINGSLIP.ToString(),
                        IsAllowReprint = false,
                        Visibility = Visibility.Hidden
                    });
                    index += 1;
                }
            }
           

            this.DocumentsDataGrid.ItemsSource = lstDocuments;

            // Selects documentId's row by its Index. When no row carries that Id, the first row is
            // selected.
            int selectedIndex = 0;
            if (lstDocuments.FirstOrDefault(p => p.Id == documentId) != null)
            {
                selectedIndex = lstDocuments.FirstOrDefault(p => p.Id == documentId).Index;
            }
            this.DocumentsDataGrid.Items.Refresh();
            this.DocumentsDataGrid.SelectedIndex = selectedIndex;
        }

        /// <summary>
        /// Sets which fields are enabled and visible for the checked output radio and the current
        /// tab. Each call first restores a baseline: report type, order method, copies and target
        /// folder enabled, email templates disabled, standard template combo shown and master combo
        /// collapsed. Then it narrows for the output and applies the EndOfDay overrides last, so
        /// the result depends only on the current state. gridOrderMethod and gridTriggerEvent
        /// visibility is not part of the baseline; lblReportingTab_MouseUp sets it. Callers run
        /// rdbtnType_Checked afterwards, which can adjust copies and target folder again by report
        /// type.
        /// </summary>
        private void EnabledDisabledControls()
        {
            this.gridReportType.IsEnabled = this.gridOrderMethod.IsEnabled = this.gridNoOfCopies.IsEnabled = this.gridTargetFolder.IsEnabled = this.rdbtnFile.IsEnabled = this.rdbtnActive.IsEnabled = this.rdbtnCrystal.IsEnabled = true;
            this.rdbtnFile.Visibility = Visibility.Visible;
            this.gridEmailTemplates.IsEnabled = false;
            this.gridEmailAddresses.Visibility = Visibility.Collapsed;
            this.cmbEmailTemplates.Visibility = this.gridNoOfCopies.Visibility =  this.chkAllowReprint.Visibility = this.rdbtnPDF.Visibility = Visibility.Visible;
            this.cmbMasterEmailTemplates.Visibility = Visibility.Collapsed;

            // Email-only output produces no file, so report type, copies, target folder and the
            // type radios are turned off and only the template picker is enabled.
            if (this.rdbtnEmail.IsChecked.Value)
            {
                this.gridReportType.IsEnabled = this.gridNoOfCopies.IsEnabled = this.gridTargetFolder.IsEnabled = this.rdbtnFile.IsEnabled = this.rdbtnActive.IsEnabled = this.rdbtnCrystal.IsEnabled = false;
                this.gridEmailTemplates.IsEnabled = true;

                if (currentTab == SLCDocumentType.EndOfDay.ToString())
                {
                    this.gridOrderMethod.Visibility = Visibility.Hidden;
                    this.gridTriggerEvent.Visibility = Visibility.Collapsed;
                }
            }
            else if (this.rdbtnEmailPlusPDF.IsChecked.Value)
            {
                this.gridEmailTemplates.IsEnabled = true;
                if (currentTab == SLCDocumentType.EndOfDay.ToString())
                {
                    this.gridOrderMethod.Visibility = Visibility.Hidden;
                    this.gridTriggerEvent.Visibility = Visibility.Collapsed;
                }
            }
            else if (this.rdbtnPDF.IsChecked.Value)
            {
                if (currentTab == SLCDocumentType.EndOfDay.ToString())
                {

                    this.gridOrderMethod.Visibility = this.gridTriggerEvent.Visibility = Visibility.Hidden;
                }
            }
            else if (this.rdbtnVoid.IsChecked.Value)
            {
                this.gridReportType.IsEnabled = this.gridNoOfCopies.IsEnabled = this.gridTargetFolder.IsEnabled = this.rdbtnFile.IsEnabled = this.rdbtnActive.IsEnabled = this.rdbtnCrystal.IsEnabled = false;
            }

            // End-of-day documents have no copies, no reprint option and no Print output, and they
            // choose from master templates instead of standard ones.
            if (currentTab == SLCDocumentType.EndOfDay.ToString())
            {
                this.gridNoOfCopies.Visibility = this.chkAllowReprint.Visibility = Visibility.Hidden;
                this.rdbtnPDF.Visibility = Visibility.Hidden;
                this.cmbEmailTemplates.Visibility = Visibility.Collapsed;
                this.cmbMasterEmailTemplates.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Checks the form in a fixed order and stops at the first failure: name, Document If
        /// formula, processing formula, email template, copies, report path and type, target
        /// folder, report runtime, and finally the Closeout trigger. Each failure shows a message,
        /// mostly focuses the field at fault, and returns IsSucceeded false. SaveSettings reads
        /// only IsSucceeded.
        /// </summary>
        private ServiceResponse Validate()
        {
            int masterSetupId = 0;
            ServiceResponse serviceResponse = new ServiceResponse() { IsSucceeded = true };

            if (string.IsNullOrWhiteSpace(this.txtReportName.Text))
            {
                EvlaViaMessageBox.Show("Please enter Document Name", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.txtReportName.Focus();
                serviceResponse.IsSucceeded = false;
                serviceResponse.Message = masterSetupId;
                return serviceResponse;
            }

            if (string.IsNullOrWhiteSpace(this.cbxHTMLFormula.GetValueFromSelectedHierarchy()))
            {
                EvlaViaMessageBox.Show("Please select Create Document If", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.cbxHTMLFormula.Focus();
                serviceResponse.IsSucceeded = false;
                serviceResponse.Message = masterSetupId;
                return serviceResponse;
            }

            // A ProcessDocument trigger needs both the Processing Formula box checked and a
            // non-empty formula chosen. The blank first entry counts as none.
            if ((this.cmbTriggerEvent.SelectedValue.ToString() == TriggerEvent.ProcessDocument.ToString()) && (!this.chkProcessingFormula.IsChecked.Value || (this.cbxProcessingFormula.SelectedValue == null || this.cbxProcessingFormula.SelectedValue.ToString() == string.Empty)))
            {
                EvlaViaMessageBox.Show("Please select Processing Formula", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.chkProcessingFormula.Focus();
                serviceResponse.IsSucceeded = false;
                serviceResponse.Message = masterSetupId;
                return serviceResponse;
            }

            // On the EndOfDay tab the template comes from the master combo. A null value or the -1
            // "none" entry both fail.
            if (this.rdbtnEmail.IsChecked.Value || this.rdbtnEmailPlusPDF.IsChecked.Value)
            {
                var emailTemplateid = this.cmbEmailTemplates.SelectedValue;
                if (currentTab == SLCDocumentType.EndOfDay.ToString())
                {
                    emailTemplateid = this.cmbMasterEmailTemplates.SelectedValue;
                }

                if (emailTemplateid == null || Convert.ToInt32(emailTemplateid) == -1)
                {
                    EvlaViaMessageBox.Show("Please select Email Template", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.cmbEmailTemplates.Focus();
                    serviceResponse.IsSucceeded = false;
                    serviceResponse.Message = masterSetupId;
                    return serviceResponse;
                }
            }

            // Copies are required only for Print output. Email+Print may leave them blank.
            if ((this.rdbtnPDF.IsChecked.Value) && (string.IsNullOrWhiteSpace(this.txtNoOfCopies.Text)))
            {
                EvlaViaMessageBox.Show("Please enter No. of Copies", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.txtNoOfCopies.Focus();
                serviceResponse.IsSucceeded = false;
                serviceResponse.Message = masterSetupId;
                return serviceResponse;
            }

            // Stays empty when none of the four type radios is checked.
            string reportType = "";
            if (this.rdbtnCrystal.IsChecked.Value)
            {
                reportType = ReportType.CrystalReport.ToString();
            }
            else if (this.rdbtnActive.IsChecked.Value)
            {
                reportType = ReportType.ActiveReport.ToString();
            }
            else if (this.rdbtnFile.IsChecked.Value)
            {
                reportType = ReportType.File.ToString();
            }
            else if (this.rdbtnSRS.IsChecked.Value)
            {
                reportType = ReportType.SRS.ToString();
            }

            // Names the path in the messages below, so a File type asks "Please select File Path"
            // and every other type says "Report".
            string targetType = "Report";
            // Path, extension, folder and runtime checks apply only to outputs that produce a
            // file. Email-only and Void documents can be saved without an existing report file.
            if ((rdbtnEmailPlusPDF.IsChecked.Value) || (rdbtnPDF.IsChecked.Value))
            {
                if (reportType == ReportType.File.ToString())
                {
                    targetType = "File";
                }

                if (string.IsNullOrWhiteSpace(this.txtReportPath.Text))
                {
                    EvlaViaMessageBox.Show("Please select " + targetType + " Path", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.txtReportPath.Focus();
                    serviceResponse.IsSucceeded = false;
                    serviceResponse.Message = masterSetupId;
                    return serviceResponse;
                }

                if (!File.Exists(this.txtReportPath.Text))
                {
                    EvlaViaMessageBox.Show(targetType + " Path doesn't exists.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.txtReportPath.Focus();
                    serviceResponse.IsSucceeded = false;
                    serviceResponse.Message = masterSetupId;
                    return serviceResponse;
                }

                // Compared in lower case, so "Slip.RPT" passes as ".rpt" for a CrystalReport type.
                // File and SRS types have no extension rule.
                var ext = Path.GetExtension(this.txtReportPath.Text).ToLower();
                if (reportType == ReportType.ActiveReport.ToString())
                {
                    if ((ext != ".rdlx") && (ext != ".rpx"))
                    {
                        EvlaViaMessageBox.Show("Invalid Report type (only .rdlx and .rpx are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        serviceResponse.IsSucceeded = false;
                        serviceResponse.Message = masterSetupId;
                        return serviceResponse;
                    }
                }
                else if (reportType == ReportType.CrystalReport.ToString())
                {
                    if ((ext != ".rpt"))
                    {
                        EvlaViaMessageBox.Show("Invalid Report type (only .rpt are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        serviceResponse.IsSucceeded = false;
                        serviceResponse.Message = masterSetupId;
                        return serviceResponse;
                    }
                }

                // The target folder is optional, but when it is given it must already exist.
                // File-type documents skip this check.
                if (reportType != ReportType.File.ToString() && !string.IsNullOrWhiteSpace(this.txtTargetFolder.Text) && !Directory.Exists(this.txtTargetFolder.Text))
                {
                    EvlaViaMessageBox.Show("Target Folder doesn't exists.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    serviceResponse.IsSucceeded = false;
                    serviceResponse.Message = masterSetupId;
                    return serviceResponse;
                }

                // Only the CrystalReport type checks for its runtime. When it is missing, a
                // message is shown, a fixed download page is opened after OK, and validation
                // fails. An exception thrown while checking is logged and validation continues.
                if (this.rdbtnCrystal.IsChecked.Value)
                {
                    try
                    {
                        ReportsHelper reportsHelper = new ReportsHelper();
                        if (!reportsHelper.IsCrystalReportInstalled())
                        {
                            if (EvlaViaMessageBox.Show("Crystal Report runtime is not installed.", "", MessageBoxButton.OK, MessageBoxImage.Error) == MessageBoxResult.OK)
                            {
                                Process.Start("https://software.vendor.example/Resources/Download?resourceId=8ZglIsJ2eHQ=");
                            }
                            serviceResponse.IsSucceeded = false;
                            return serviceResponse;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogMessage("Crystal Report runtime permission issue:" + ex.ToString());
                    }
                }
            }

            // Runs only on the PACKINGSLIP tab. Choosing Closeout is checked when a new document
            // uses it or a saved document changes to it from another trigger. A saved document
            // that already had Closeout skips the open-document query.
            if (currentTab != SLCDocumentType.EndOfDay.ToString())
            {
                bool isTriggerEventValid = false;
                if (documentId == 0)
                {
                    if (this.cmbTriggerEvent.SelectedValue != null)
                    {
                        if (this.cmbTriggerEvent.SelectedValue.ToString() == TriggerEvent.Closeout.ToString())
                        {
                            isTriggerEventValid = true;
                        }
                    }
                }
                else
                {
                    if (this.cmbTriggerEvent.SelectedValue != null)
                    {
                        if (this.cmbTriggerEvent.SelectedValue.ToString() == TriggerEvent.Closeout.ToString())
                        {
                            EvlaVia.Configuration.Repository.CustomerReportingRepository repository = new EvlaVia.Configuration.Repository.CustomerReportingRepository();
                            // Reads the stored record to compare its saved trigger with the one
                            // now chosen.
                            EvlaVia.Configuration.Entities.CustomerReporting customerReporting = repository.GetByPK(this.documentId);
                            if (customerReporting.TriggerEvent != TriggerEvent.Closeout.ToString())
                            {
                                isTriggerEventValid = true;
                            }
                        }
                    }
                }

                if (isTriggerEventValid)
                {
                    ShipmentInformationRepository shipmentInformationRepository = new ShipmentInformationRepository(EvlaVia.Configuration.Config.ERP.EvlaViaCentral.IsNewSLC);
                    // Any open document blocks Closeout. For example, 2 open documents give a
                    // message naming 2 and make validation fail. As the last check it needs no
                    // early return.
                    int openDocumets = shipmentInformationRepository.GetOpenDocuments();
                    if (openDocumets > 0)
                    {
                        EvlaViaMessageBox.Show("You can't choose Closeout as Trigger Event because there are " + openDocumets + " open document(s) you need to Closeout.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                        serviceResponse.IsSucceeded = false;
                        serviceResponse.Message = masterSetupId;
                    }

                }
            }
                return serviceResponse;
        }

        /// <summary>
        /// Resets the form to a new document. documentId becomes 0 so the next save inserts, the
        /// template combos go to the -1 entry, and the defaults are Email output, Individual order
        /// and the Closeout trigger. It also runs after a delete and when LoadData gets a
        /// placeholder row.
        /// </summary>
        private void imgAdd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            documentId = 0;
            this.txtReportName.Text = "";
            this.imgAddLabelPrinter.Visibility = Visibility.Visible;
            this.cmbTargetPrinter.SelectedValue = -1;
            this.cbxHTMLFormula.SetSelectedItemFromValue("");
            this.cbxProcessingFormula.SelectedValue = "";
            this.chkProcessingFormula.IsChecked = false;           
            this.rdbtnEmail.IsChecked = true;
            this.cmbEmailTemplates.SelectedValue = -1;
            this.cmbMasterEmailTemplates.SelectedValue = -1;
            this.txtReportPath.Text = "";
            this.txtTargetFolder.Text = "";
            this.txtEmailAddresses.Text = "";
            this.txtNoOfCopies.Text = "";
            this.rdbtnIndividual.IsChecked = true;
            this.cmbTriggerEvent.SelectedValue = TriggerEvent.Closeout.ToString();
            this.chkAllowReprint.IsChecked = false;
            // Called directly because setting IsChecked on a radio that is already checked raises
            // no Checked event, so rdbtn_Checked might not have refreshed the layout.
            EnabledDisabledControls();
            rdbtnType_Checked(null, null);
            this.DocumentsDataGrid.SelectedIndex = -1;
            this.txtReportName.Focus();

            // An empty or "Basic" license type cannot email. Print output and the File type are
            // forced, SRS is disabled, and the layout is recomputed after each change so the
            // File-type settings apply last.
            if (string.IsNullOrWhiteSpace(EvlaVia.Configuration.Config.License.EvlaViaCentralType) || EvlaVia.Configuration.Config.License.EvlaViaCentralType == "Basic")
            {
                this.rdbtnEmail.IsEnabled = this.rdbtnEmailPlusPDF.IsEnabled = false;
                this.rdbtnPDF.IsChecked = true;
                EnabledDisabledControls();
                this.rdbtnSRS.IsEnabled = false;
                this.rdbtnFile.IsChecked = true;
                rdbtnType_Checked(null, null);
            }
        }

        /// <summary>
        /// Deletes the grid row whose delete image was clicked. It passes the shared-mode
        /// confirmation and the password gate, confirms with the document's name, then removes the
        /// record and its saved parameter and data source mappings.
        /// </summary>
        private void imgDelete_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // When settings are shared by mode rather than per PC, the user must confirm that the
            // change affects every PC in that mode. The message names the mode in both places.
            if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " 
                    + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + " Mode within this " 
                    + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + "."
                    + Environment.NewLine + Environment.NewLine +"Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            
            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                // ShowDialog returns a nullable bool, and anything but true, such as cancel, ends
                // the delete.
                if (!passwordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            // The delete image sits in a grid row, so its DataContext is that row's
            // EvlaViaCentralDocument.
            var customerReporting = (sender as Image).DataContext as EvlaViaCentralDocument;
            if (customerReporting.Id == 0)
            {
                return;
            }

            if (EvlaViaMessageBox.Show("Document Name: " + customerReporting.ReportName + Environment.NewLine + Environment.NewLine + " Are you sure you want to delete document?", "Delete Document", MessageBoxButton.YesNo, MessageBoxImage.Question) != MessageBoxResult.Yes)
            {
                return;
            }

            EvlaVia.Configuration.Repository.CustomerReportingRepository repository = new EvlaVia.Configuration.Repository.CustomerReportingRepository();
            EvlaVia.Configuration.Repository.DocumentParameterRepository documentParameterRepository = new EvlaVia.Configuration.Repository.DocumentParameterRepository();
            EvlaVia.Configuration.Repository.ReportDataSourceRepository reportDataSourceRepository = new EvlaVia.Configuration.Repository.ReportDataSourceRepository();

            // The record and its parameter and data source mappings are removed in three separate
            // calls, all keyed by the same Id.
            repository.Delete(customerReporting.Id);
            documentParameterRepository.DeleteAllByCustomerReportingId(customerReporting.Id);
            reportDataSourceRepository.DeleteAllByCustomerReportingId(customerReporting.Id);
            // The grid is reloaded while documentId still holds the deleted Id, so no row matches
            // and the first row is selected. The form is then reset to a new document.
            LoadDocuments();
            imgAdd_MouseDown(null, null);
        }

        /// <summary>
        /// Saves the form when Validate passes. The entity is built fresh from the form, so any
        /// field this method leaves unset, such as EmailAddress for Print output or TriggerEvent on
        /// the EndOfDay tab, goes to Insert or Update with the entity's default value.
        /// </summary>
        private void SaveSettings()
        {
            ServiceResponse validateServiceResponse  = Validate();
            if (!validateServiceResponse.IsSucceeded)
            {
                return;
            }

            EvlaVia.Configuration.Repository.CustomerReportingRepository repository = new EvlaVia.Configuration.Repository.CustomerReportingRepository();
            EvlaVia.Configuration.Entities.CustomerReporting customerReporting = new EvlaVia.Configuration.Entities.CustomerReporting();
            //******************************1. Reporting*************
            if ((this.currentTab == SLCDocumentType.PACKINGSLIP.ToString()))
            {
                customerReporting.TriggerEvent = this.cmbTriggerEvent.SelectedValue.ToString();
                if (this.rdbtnIndividual.IsChecked.Value)
                {
                    customerReporting.OrderMethod = "Individual";
                }
                else if (this.rdbtnConsolidated.IsChecked.Value)
                {
                    customerReporting.OrderMethod = "Consolidated";
                }
            }

            // Validate has already rejected a blank name, so this runs for every save that reaches
            // it. Output is stored by enum name, for example EmailAndPrint, which LoadDocuments
            // later shows as "Email+Print".
            if (txtReportName.Text != "")
            {
                if (rdbtnEmail.IsChecked.Value)
                {
                    customerReporting.Output = ReportingOutput.Email.ToString();
                }
                else if (rdbtnEmailPlusPDF.IsChecked.Value)
                {
                    customerReporting.Output = ReportingOutput.EmailAndPrint.ToString();
                }
                else if (rdbtnPDF.IsChecked.Value)
                {
                    customerReporting.Output = ReportingOutput.Print.ToString();
                }
                else if (rdbtnVoid.IsChecked.Value)
                {
                    customerReporting.Output = ReportingOutput.Void.ToString();
                }

            }

            customerReporting.ReportName = this.txtReportName.Text;
            // Resource_Id is set only when a printer is selected, and TargetPrinter is always
            // stored empty.
            if (cmbTargetPrinter.SelectedValue != null)
            {
                customerReporting.Resource_Id = Convert.ToInt32(cmbTargetPrinter.SelectedValue);
            }
            customerReporting.TargetPrinter = "";
            customerReporting.DocumentIf = this.cbxHTMLFormula.GetValueFromSelectedHierarchy();
            customerReporting.ReportPath = this.txtReportPath.Text;
            customerReporting.IsProcessingFormula = this.chkProcessingFormula.IsChecked.Value;
            // The processing formula is stored whenever one is selected, whatever
            // IsProcessingFormula says, and the blank entry stores "".
            if (cbxProcessingFormula.SelectedValue != null)
            {
                customerReporting.ProcessingFormula = this.cbxProcessingFormula.SelectedValue.ToString();
            }

            if (this.rdbtnEmail.IsChecked.Value || this.rdbtnEmailPlusPDF.IsChecked.Value)
            {
                if (currentTab == SLCDocumentType.EndOfDay.ToString())
                {
                    // Validate has already made sure this value is not null and not -1.
                    customerReporting.EmailTemplateId = Convert.ToInt32(this.cmbMasterEmailTemplates.SelectedValue);
                }
                else
                {
                    customerReporting.EmailTemplateId = Convert.ToInt32(this.cmbEmailTemplates.SelectedValue);
                }
                customerReporting.EmailAddress = this.txtEmailAddresses.Text;
            }

            if (this.rdbtnPDF.IsChecked.Value || this.rdbtnEmailPlusPDF.IsChecked.Value)
            {
                int copies;
                // A value that does not parse as an int, including an empty box, leaves NoOfCopies
                // unset. The PreviewTextInput handlers accept only integer text while typing.
                if (int.TryParse(this.txtNoOfCopies.Text, out copies))
                {
                    customerReporting.NoOfCopies = copies;
                }

                customerReporting.TargetFolder = this.txtTargetFolder.Text;
            }

            if (this.rdbtnCrystal.IsChecked.Value)
            {
                customerReporting.Type = ReportType.CrystalReport.ToString();
            }
            else if (this.rdbtnActive.IsChecked.Value)
            {
                customerReporting.Type = ReportType.ActiveReport.ToString();
            }
            else if (this.rdbtnFile.IsChecked.Value)
            {
                customerReporting.Type = ReportType.File.ToString();
            }
            else if (this.rdbtnSRS.IsChecked.Value)
            {
                customerReporting.Type = ReportType.SRS.ToString();
            }

            customerReporting.ReportingType = this.currentTab;
            customerReporting.IsAllowReprint = this.chkAllowReprint.IsChecked.Value;
            // documentId 0 inserts. Afterwards documentId takes the Id found on the entity, so
            // LoadDocuments reselects that row and the next save updates it.
            if (documentId == 0)
            {
                repository.Insert(customerReporting);
                documentId= customerReporting.Id;
            }
            else         
            {
                customerReporting.Id = documentId;
                repository.Update(customerReporting);
            }
            LoadDocuments();
            EvlaViaMessageBox.Show("Document has been saved successfully.");
        }

        /// <summary>
        /// Handler hooked to the host window's save image. It does nothing while
        /// spCustomerReporting is disabled after a failed schema check, then runs the same mode
        /// confirmation and password gate as delete before SaveSettings.
        /// </summary>
        private void Img_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (!this.spCustomerReporting.IsEnabled)
            {
                return;
            }
            
            if (EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode != ConfigMode.PC.ToString())
            {
                if (EvlaViaMessageBox.Show("Any changes you make will apply to all PCs using " 
                    + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + " Mode within this " 
                    + EvlaVia.Configuration.Config.License.CustomerPC.ConfigMode + "."
                    + Environment.NewLine + Environment.NewLine +"Do you want to continue?", "Confirm Changes", MessageBoxButton.YesNo, MessageBoxImage.Information) != MessageBoxResult.Yes)
                {
                    return;
                }
            }
            
            if (!EvlaVia.Configuration.Config.IsConfigurationAccess)
            {
                PasswordProtectionWindow passwordProtectionWindow = new PasswordProtectionWindow("CustomerCofig");
                if (!passwordProtectionWindow.ShowDialog().Value)
                {
                    return;
                }
            }

            SaveSettings();
        }


        private void TextBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true discards the typed character, so only text that
            // Utils.IsIntegerTextAllowed accepts reaches the box.
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the shared host save image that UserControl_Loaded hooked.
            img.MouseDown -= Img_MouseDown;
        }

        /// <summary>
        /// Switches between the packing-slip and end-of-day tabs. Order method, trigger event and
        /// parameter controls are collapsed first. The packing-slip tab shows all three again and
        /// the end-of-day tab shows only the parameter image, and the tab backgrounds swap.
        /// </summary>
        private void lblReportingTab_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Label tab = sender as Label;
            this.gridOrderMethod.Visibility = this.gridTriggerEvent.Visibility = this.imgParamter.Visibility  = Visibility.Collapsed;
            if (tab.Name == this.lblPackingSlip.Name)
            {
                this.currentTab = SLCDocumentType.PACKINGSLIP.ToString();
                tab.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/slc-transaction-tab-on.png")));
                this.lblEndOfDay.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/slc-consolidated-emails-off.png")));

                this.gridOrderMethod.Visibility = this.gridTriggerEvent.Visibility = this.imgParamter.Visibility  =  Visibility.Visible;
            }
            else if (tab.Name == this.lblEndOfDay.Name)
            {
                this.currentTab = SLCDocumentType.EndOfDay.ToString();
                tab.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/slc-consolidated-emails-on.png")));
                this.lblPackingSlip.Background = new ImageBrush(new BitmapImage(new Uri("pack://application:,,,/EvlaVia.UI;component/Images/slc-transaction-tab-off.png")));
                this.imgParamter.Visibility  = Visibility.Visible;
            }
            // The grid is reloaded for the new tab and its first row is put in the editor, which
            // can be a placeholder that resets the form to a new document.
            LoadDocuments();
            var lstDocuments = this.DocumentsDataGrid.ItemsSource as List<EvlaViaCentralDocument>;
            LoadData(lstDocuments.FirstOrDefault());
        }

        private void imgTargetFolder_MouseUp(object sender, MouseButtonEventArgs e)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    this.txtTargetFolder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Picks the report or file path, starting in the folder of the current path when there is
        /// one.
        /// </summary>
        private void imgReportPath_MouseUp(object sender, MouseButtonEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            if (!string.IsNullOrWhiteSpace(this.txtReportPath.Text))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(this.txtReportPath.Text);
            }

            if (openFileDialog.ShowDialog().GetValueOrDefault())
            {
                //Check if mapped Report Parameters may get orphaned, only when the report is changing
                if (this.rdbtnCrystal.IsChecked.Value || this.rdbtnActive.IsChecked.Value)
                {
                    if (!IsReportParametersValidate(openFileDialog.FileName))
                    {
                        return;
                    }
                }
                this.txtReportPath.Text = openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Returns false to keep the old report path. It does nothing when the current path is
        /// empty or unchanged, or when no parameter mappings are saved for documentId. Otherwise it
        /// checks the new file's extension for the chosen type and reads its parameters. If it
        /// reads none, or any of them has no saved mapping, the user must agree to drop the
        /// mappings. For example, mappings {A, B} and a new report with {A, C} prompt because C is
        /// unmapped, while a new report with only {A} keeps the mappings.
        /// </summary>
        private bool  IsReportParametersValidate(string newReportPath)
        {
            bool result = true;
            ReportsHelper reportsHelper = new ReportsHelper();
            if ((this.txtReportPath.Text.Trim() != string.Empty) && (this.txtReportPath.Text != newReportPath))
            {
                EvlaVia.Configuration.Repository.DocumentParameterRepository documentParameterRepository = new EvlaVia.Configuration.Repository.DocumentParameterRepository();
                var lstDocumentParameters = documentParameterRepository.GetByDocumentId(this.documentId);
                if (lstDocumentParameters.Count > 0)
                {
                    // Starts as CrystalReport, so when neither type radio is checked the
                    // parameters are read as a CrystalReport.
                    ReportType reportType = ReportType.CrystalReport;
                    var ext = Path.GetExtension(newReportPath).ToLower();
                    if (this.rdbtnActive.IsChecked.Value)
                    {
                        if ((ext != ".rdlx") && (ext != ".rpx"))
                        {
                            EvlaViaMessageBox.Show("Invalid Report type (only .rdlx and .rpx are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                            this.txtReportPath.Focus();
                            result = false;
                            return result;
                        }

                        reportType = ReportType.ActiveReport;
                    }
                    else if (this.rdbtnCrystal.IsChecked.Value)
                    {
                        if ((ext != ".rpt"))
                        {
                            EvlaViaMessageBox.Show("Invalid Report type (only .rpt are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                            this.txtReportPath.Focus();
                            result = false;
                            return result;
                        }

                        reportType = ReportType.CrystalReport;
                    }
                    List <ReportParameter> lstReportParameters = reportsHelper.ReadReportParameters(reportType, newReportPath);
                    bool isSameParameter = true;
                    if (lstReportParameters.Count == 0)
                    {
                        isSameParameter = false;
                    }
                    else
                    {
                        foreach (var parm in lstReportParameters)
                        {
                            if(lstDocumentParameters.FirstOrDefault(p => p.ParameterName == parm.Name) == null)
                            {
                                isSameParameter = false;
                                break;
                            }
                        }
                    }
                    if (!isSameParameter)
                    {
                        if (EvlaViaMessageBox.Show("Parameters are mapped. Do you want to remove parameter mapping?", "", MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                        {
                            result = false;
                            return result;
                        }
                        else
                        {
                            // The mappings are deleted right away, before the document itself is
                            // saved.
                            documentParameterRepository.DeleteAllByCustomerReportingId(this.documentId);
                        }
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// Shared Checked handler that recomputes the output layout and then the report-type
        /// layout, in that order, so the type rules win for copies and target folder.
        /// </summary>
        private void rdbtn_Checked(object sender, RoutedEventArgs e)
        {
            EnabledDisabledControls();
            rdbtnType_Checked(null, null);
        }

        /// <summary>
        /// Shows the text of the formula chosen as Document If. The "Formula." prefix is removed
        /// before the lookup, so "Formula.IsHeavy" looks up "IsHeavy". Nothing opens when no
        /// formula has that name.
        /// </summary>
        private void imgInfo_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string formulaName = this.cbxHTMLFormula.GetValueFromSelectedHierarchy();
            formulaName = formulaName.Replace("Formula.", "");

            var formula = this.formulaRepository.GetByFormulaName(formulaName, false);
            if (formula == null)
            {
                return;
            }
            CustomFieldViewer customFieldViewer = new CustomFieldViewer(formula.Name, formula.FormulaText, "Formula");
            customFieldViewer.Owner = Window.GetWindow(this);
            customFieldViewer.ShowDialog();
        }

        /// <summary>
        /// Adjusts the path label and the parameter, copies and target folder controls for the
        /// chosen report type. The File type relabels the path, hides the parameter image and
        /// disables copies and target folder. Other types enable copies and target folder when the
        /// output is Email+Print or Print. Run it after EnabledDisabledControls, whose baseline it
        /// refines; for example, Print with File ends with both controls disabled even though the
        /// baseline enabled them.
        /// </summary>
        private void rdbtnType_Checked(object sender, RoutedEventArgs e)
        {
            if (!this.isInitialized)
            {
                return;
            }
            this.lblPath.Content = "Report Path:";
            this.imgParamter.Visibility = Visibility.Visible;
            if (rdbtnFile.IsChecked.Value)
            {
                this.lblPath.Content = "File Path:";
                this.gridTargetFolder.IsEnabled = false;
                this.imgParamter.Visibility = Visibility.Collapsed;
                this.gridNoOfCopies.IsEnabled = false;
            }
            else if (rdbtnEmailPlusPDF.IsChecked.Value || rdbtnPDF.IsChecked.Value)
            {
                this.gridNoOfCopies.IsEnabled = true;
                this.gridTargetFolder.IsEnabled = true;

            }
        }

        private void TextBoxCopies_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        private void btnDownloadScript_Click(object sender, RoutedEventArgs e)
        {
            // Process.Start opens the fixed download address with the system's default handler.
            Process.Start("https://software.vendor.example/Resources/Download?resourceId=/n8GVB5vLow=");
        }

        private void btnCompareSchema_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// Opens the parameter mapping window for the current report. The path must be set and
        /// exist, and its extension must suit the checked type; when neither CrystalReport nor
        /// ActiveReport is checked it is read as a CrystalReport. Parameters and subreports are
        /// read in the background and the window is then opened for documentId.
        /// </summary>
        private void imgParamter_MouseDown(object sender, MouseButtonEventArgs e)
        {

            if (string.IsNullOrWhiteSpace(this.txtReportPath.Text.Trim()))
            {
                EvlaViaMessageBox.Show("Please select Report Path", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.txtReportPath.Focus();
                return;
            }

            if (!File.Exists(this.txtReportPath.Text))
            {
                EvlaViaMessageBox.Show("Report Path doesn't exists.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.txtReportPath.Focus();
                return;
            }

            
            ReportType reportType = ReportType.CrystalReport;
            var ext = Path.GetExtension(this.txtReportPath.Text).ToLower();
            if (this.rdbtnActive.IsChecked.Value)
            {
                if ((ext != ".rdlx") && (ext != ".rpx"))
                {
                    EvlaViaMessageBox.Show("Invalid Report type (only .rdlx and .rpx are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.txtReportPath.Focus();
                    return;
                }
               
                reportType = ReportType.ActiveReport;
            }
            else if (this.rdbtnCrystal.IsChecked.Value)
            {
                if ((ext != ".rpt"))
                {
                    EvlaViaMessageBox.Show("Invalid Report type (only .rpt are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.txtReportPath.Focus();
                    return;
                }
               
                reportType = ReportType.CrystalReport;
            }

            // The path is copied to a local first because DoWork runs off the UI thread and must
            // not read the text box.
            string reportPath = this.txtReportPath.Text;
            ReportsHelper reportsHelper = new ReportsHelper();
            List<ReportParameter> lstParameters = new List<ReportParameter>();
            List<string> lstSubReports = new List<string>();

            // DoWork assigns the captured lists, and the completion handler reads them only after
            // the worker has finished, on the UI thread.
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                lstParameters = reportsHelper.ReadReportParameters(reportType, reportPath);
                lstSubReports = reportsHelper.GetSubReports(reportType, reportPath);
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                // An exception thrown in DoWork arrives here as ea.Error. It is logged, the user
                // sees a message, and no window opens.
                if (ea.Error != null)
                {
                    LogHelper.LogMessage("Read report parameters:" + ea.Error.ToString());
                    EvlaViaMessageBox.Show("Unable to read report parameters.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                Window parentWindow = Window.GetWindow(this);
                ReportParameterWindow reportParameterWindow = new ReportParameterWindow(this.documentId, lstParameters, lstSubReports);
                reportParameterWindow.Owner = parentWindow;
                reportParameterWindow.ShowDialog();

            };
            loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();
        }

        private void imgEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var customerReporting = (sender as Image).DataContext as EvlaViaCentralDocument;
            LoadData(customerReporting);
        }

        /// <summary>
        /// Copies a grid row into the form. A placeholder row with Id -1 resets the form to a new
        /// document instead.
        /// </summary>
        private void LoadData(EvlaViaCentralDocument customerReporting)
        {
            if (customerReporting.Id == -1) //editing empty record
            {
                imgAdd_MouseDown(null, null);
                return;
            }

            if (this.currentTab == SLCDocumentType.PACKINGSLIP.ToString())
            {
                // If the stored trigger matches no combo item, for example null or Labels,
                // SelectedValue stays null and Closeout is used. Any order method other than
                // Consolidated shows as Individual.
                this.cmbTriggerEvent.SelectedValue = customerReporting.TriggerEvent;
                if (this.cmbTriggerEvent.SelectedValue == null)
                {
                    this.cmbTriggerEvent.SelectedValue = TriggerEvent.Closeout.ToString();
                }


                if (customerReporting.OrderMethod == "Individual")
                {
                    this.rdbtnIndividual.IsChecked = true;
                }
                else if (customerReporting.OrderMethod == "Consolidated")
                {
                    this.rdbtnConsolidated.IsChecked = true;
                }
                else
                {
                    this.rdbtnIndividual.IsChecked = true;
                }
            }

            // From here on a save updates this record.
            documentId = (int)customerReporting.Id;
            this.txtReportName.Text = customerReporting.ReportName;
            this.cmbTargetPrinter.SelectedValue = customerReporting.Resource_Id;
            this.cbxHTMLFormula.SetSelectedItemFromValue(customerReporting.DocumentIf);
            // A null formula selects the blank entry. The selection handler is called directly
            // because setting an unchanged SelectedValue raises no SelectionChanged, and the info
            // icon still has to match the value.
            if (customerReporting.ProcessingFormula != null)
            {
                this.cbxProcessingFormula.SelectedValue = customerReporting.ProcessingFormula;
                cbxProcessingFormula_SelectionChanged(null, null);
            }
            else
            {
                this.cbxProcessingFormula.SelectedValue = "";
                cbxProcessingFormula_SelectionChanged(null, null);
            }
            this.chkProcessingFormula.IsChecked = customerReporting.IsProcessingFormula;
          
            var output = customerReporting.Output;
            // An empty output checks Email and also loads the template below.
            if (output == "")
            {
                this.rdbtnEmail.IsChecked = true;
            }

            // "Email+Print" is the display string from LoadDocuments, not the stored
            // EmailAndPrint. The template goes into the standard or master combo depending on the
            // tab.
            if (output == "" || output == ReportingOutput.Email.ToString() || output == "Email+Print")
            {
                if (currentTab == SLCDocumentType.PACKINGSLIP.ToString())
                {
                    this.cmbEmailTemplates.SelectedValue = customerReporting.EmailTemplateId;
                }
                else
                {
                    this.cmbMasterEmailTemplates.SelectedValue = customerReporting.EmailTemplateId;
                }
            }

            this.txtReportPath.Text = customerReporting.ReportPath;
            this.txtTargetFolder.Text = customerReporting.TargetFolder;
            this.txtEmailAddresses.Text = customerReporting.EmailAddress;
            if (customerReporting.NoOfCopies.HasValue)
            {
                this.txtNoOfCopies.Text = customerReporting.NoOfCopies.Value.ToString();
            }
            else
            {
                this.txtNoOfCopies.Text = "";
            }

            // Stored Email and Void pass through LoadDocuments unchanged, while "Email+Print" and
            // "Print" are its display strings. Any other value leaves the radios as they were.
            if (customerReporting.Output == ReportingOutput.Email.ToString())
            {
                this.rdbtnEmail.IsChecked = true;
            }
            else if (customerReporting.Output == "Email+Print")
            {
                this.rdbtnEmailPlusPDF.IsChecked = true;
            }
            else if (customerReporting.Output == "Print")
            {
                this.rdbtnPDF.IsChecked = true;
            }
            else if (customerReporting.Output == ReportingOutput.Void.ToString())
            {
                this.rdbtnVoid.IsChecked = true;
            }

            if (customerReporting.Type == ReportType.CrystalReport.ToString())
            {
                this.rdbtnCrystal.IsChecked = true;
            }
            else if (customerReporting.Type == ReportType.ActiveReport.ToString())
            {
                this.rdbtnActive.IsChecked = true;
            }
            else if (customerReporting.Type == ReportType.File.ToString())
            {
                this.rdbtnFile.IsChecked = true;
            }
            else if (customerReporting.Type == ReportType.SRS.ToString())
            {
                this.rdbtnSRS.IsChecked = true;
            }
            // The reprint flag is applied after the trigger event, so the stored value wins over
            // what cmbTriggerEvent_SelectionChanged set.
            this.chkAllowReprint.IsChecked = customerReporting.IsAllowReprint;
            // The radios were set directly, so the layout is recomputed here too, output layout
            // first and report type second.
            EnabledDisabledControls();
            rdbtnType_Checked(null, null);
            this.txtReportName.Focus();
        }

        private void chkProcessingFormula_Checked(object sender, RoutedEventArgs e)
        {
            // The processing formula combo is enabled only while the box is checked.
            this.cbxProcessingFormula.IsEnabled = false;
            if (this.chkProcessingFormula.IsChecked.Value)
            {
                this.cbxProcessingFormula.IsEnabled = true;
            }
        }

        private void DocumentsDataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.DocumentsDataGrid.SelectedItem == null)
            {
                return;
            }

            var customerReporting = this.DocumentsDataGrid.SelectedItem as EvlaViaCentralDocument;
            // Placeholder rows cannot stay selected, so the selection is cleared.
            if (customerReporting.Id == -1) //editing empty record
            {
                this.DocumentsDataGrid.UnselectAllCells();
            }
        }

        /// <summary>
        /// The info icon shows only when the chosen processing formula starts with "formula." in
        /// any case. For example, "Formula.CloseBatch" shows it and the blank entry hides it.
        /// </summary>
        private void cbxProcessingFormula_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cbxProcessingFormula.SelectedValue == null)
            {
                return;
            }

            bool isFormula = this.cbxProcessingFormula.SelectedValue.ToString().ToLower().StartsWith("formula.");
            this.imgInfo.Visibility = Visibility.Hidden;
            if (isFormula)
            {
                this.imgInfo.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Opens a read-only viewer for the chosen processing formula after removing its "Formula."
        /// prefix. Nothing opens for other values.
        /// </summary>
        private void imgInfo_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            if (this.cbxProcessingFormula.SelectedValue == null)
            {
                return;
            }

            string sqlText = this.cbxProcessingFormula.SelectedValue.ToString();
            if (sqlText.ToLower().StartsWith("formula."))
            {
                sqlText = sqlText.Replace("Formula.", "");
                FormulaViewerWindow formulaViewerWindow = new FormulaViewerWindow(sqlText, false);
                formulaViewerWindow.Owner = Window.GetWindow(this);
                formulaViewerWindow.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the data source window for the report's subreports, after the same path and
        /// extension checks as the parameter image.
        /// </summary>
        private void ImgSubReport_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.txtReportPath.Text.Trim()))
            {
                EvlaViaMessageBox.Show("Please select Report Path", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.txtReportPath.Focus();
                return;
            }

            if (!File.Exists(this.txtReportPath.Text))
            {
                EvlaViaMessageBox.Show("Report Path doesn't exists.", "", MessageBoxButton.OK, MessageBoxImage.Error);
                this.txtReportPath.Focus();
                return;
            }

            ReportType reportType = ReportType.CrystalReport;
            var ext = Path.GetExtension(this.txtReportPath.Text).ToLower();
            if (this.rdbtnActive.IsChecked.Value)
            {
                if ((ext != ".rdlx") && (ext != ".rpx"))
                {
                    EvlaViaMessageBox.Show("Invalid Report type (only .rdlx and .rpx are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.txtReportPath.Focus();
                    return;
                }

                reportType = ReportType.ActiveReport;
            }
            else if (this.rdbtnCrystal.IsChecked.Value)
            {
                if ((ext != ".rpt"))
                {
                    EvlaViaMessageBox.Show("Invalid Report type (only .rpt are allowed)", "", MessageBoxButton.OK, MessageBoxImage.Error);
                    this.txtReportPath.Focus();
                    return;
                }

                reportType = ReportType.CrystalReport;
            }

            string reportPath = this.txtReportPath.Text;
            ReportsHelper reportsHelper = new ReportsHelper();
            List<string> lstSubReports = new List<string>();

            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (o, ea) =>
            {
                lstSubReports = reportsHelper.GetSubReports(reportType, reportPath);
            };
            worker.RunWorkerCompleted += (o, ea) =>
            {
                loadingControl.IsAdornerVisible = false;
                // When the report lists no subreports, two fixed names are added before the window
                // opens.
                if (lstSubReports.Count == 0)
                {
                    lstSubReports.Add("Subrreport 1");
                    lstSubReports.Add("Subrreport 2");
                }
                Window parentWindow = Window.GetWindow(this);
                ReportDataSourceWindow reportDataSourceWindow = new ReportDataSourceWindow(this.documentId, lstSubReports);
                reportDataSourceWindow.Owner = parentWindow;
                reportDataSourceWindow.ShowDialog();
            };
            loadingControl.IsAdornerVisible = true;
            worker.RunWorkerAsync();
        }
        /// <summary>
        /// Sets the reprint option from the trigger. Transaction lets the user choose,
        /// ProcessDocument checks it and keeps it disabled, and every other trigger, or none,
        /// leaves it unchecked and disabled.
        /// </summary>
        private void cmbTriggerEvent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.chkAllowReprint.IsEnabled = false;
            this.chkAllowReprint.IsChecked = false;
            if (this.cmbTriggerEvent.SelectedValue != null)
            {
                if (this.cmbTriggerEvent.SelectedValue.ToString() == TriggerEvent.Transaction.ToString())
                {
                    this.chkAllowReprint.IsEnabled = true;
                }
                else if (this.cmbTriggerEvent.SelectedValue.ToString() == TriggerEvent.ProcessDocument.ToString())
                {
                    this.chkAllowReprint.IsChecked = true;
                }
            }
        }

        private void imgAddLabelPrinter_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Id 0 opens the mapping window to add a new printer mapping.
            OpenResourceMappingWindow(0, "Printer", "DocumentPrinter");
        }

        private void imgEdit_MouseDown_1(object sender, MouseButtonEventArgs e)
        {
            // The edit image's Tag holds the Id of the printer mapping to open.
            var id = Convert.ToInt32(this.imgEdit.Tag);
            OpenResourceMappingWindow(id, "Printer", "DocumentPrinter");
        }

        /// <summary>
        /// After the window closes with OK, the printer list is reloaded so a new or renamed
        /// mapping appears, and its ResourceId is selected.
        /// </summary>
        private void OpenResourceMappingWindow(int id, string type, string configFieldName)
        {
            ResourceMappingWindow frm = new ResourceMappingWindow(id, type, configFieldName);
            frm.Owner = Window.GetWindow(this);
            if (frm.ShowDialog().Value)
            {
                LoadTargetPrinters();
                this.cmbTargetPrinter.SelectedValue = frm.ResourceId;
            }

        }
    }
}
