/*
 * A WPF window that reprints one shipment's output: its label, its configured documents, its
 * international documents or its bulk-shipment report. The caller must set shipRequest, and
 * normally shipResult, before the window loads. On load, the optional reprint choices are enabled
 * from the shipment's flags and the license, and the document grid is filled and padded to five
 * rows. The submit handler acts on whichever radio button is checked. For documents, it turns the
 * display labels back into enum names and runs the before-report and after-report action formulas
 * around the reporter call. The checkbox handlers keep each row's BooleanFlag in step with the
 * grid, and submit reads that flag to pick the documents.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Library;
using EvlaVia.Library.Reporting;
using EvlaVia.Helpers.Reports;
using EvlaVia.SLC.Library.Managers;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.IO;
using EvlaVia.Expressions;
using EvlaVia.Configuration.Models;
using System.Drawing.Printing;

namespace EvlaVia.UI.Controls.Configuration.Support.LogViewer
{
    /// <summary>
    /// Interaction logic for LogViewerReprintDocumentsWindow.xaml
    /// </summary>
    public partial class LogViewerReprintDocumentsWindow : Window
    {
        /// <summary>
        /// Must be set before the window loads, because ShowDocumentButtons reads its flags in
        /// Window_Loaded and would throw on null.
        /// </summary>
        public ShipRequest shipRequest { get; set; }
        /// <summary>
        /// Passed unchanged into formula evaluation, the action formulas and the reporters together
        /// with shipRequest.
        /// </summary>
        public ShipResult shipResult;
        PackingSlipReporter packingSlipReporter = new PackingSlipReporter();
        ShipmentInformationRepository shipmentInformationRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
        ShipRequestRepository repository = new ShipRequestRepository();
        /// <summary>
        /// Backs the document grid and holds the selection state in each row's BooleanFlag. It
        /// includes the hidden placeholder rows added by LoadDocuments.
        /// </summary>
        ObservableCollection<EvlaViaCentralDocument> lstDocuments = new ObservableCollection<EvlaViaCentralDocument>();
        public LogViewerReprintDocumentsWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets which reprint options are available first, then fills the document list.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ShowDocumentButtons();
            LoadDocuments();
        }

        /// <summary>
        /// Copies every log-viewer document from the repository into a visible, enabled grid row.
        /// The rows are appended to lstDocuments, which is never cleared.
        /// </summary>
        private void LoadDocuments()
        {
            CustomerReportingRepository customerReportingRepository = new CustomerReportingRepository();
            var documents = customerReportingRepository.GetLogViewerDocuments().ToList();
            foreach (var doc in documents)
            {
                string outputValue = doc.Output;
                // Only these two outputs are turned into short display labels; any other value is
                // shown as stored. btnSubmit_MouseDown maps the labels back for the rows that are
                // selected.
                if (outputValue == ReportingOutput.EmailAndPrint.ToString())
                {
                    outputValue = "Email+Print";
                }
                else if (outputValue == ReportingOutput.Print.ToString())
                {
                    outputValue = "Print";
                }

                lstDocuments.Add(new EvlaViaCentralDocument()
                {
                    Id = doc.Id,
                    DocumentIf = doc.DocumentIf,
                    EmailAddress = doc.EmailAddress,
                    EmailTemplateId = doc.EmailTemplateId,
                    NoOfCopies = doc.NoOfCopies,
                    OrderMethod = doc.OrderMethod,
                    Output = outputValue,
                    ReportingType = doc.ReportingType,
                    ReportName = doc.ReportName,
                    ReportPath = doc.ReportPath,
                    TargetFolder = doc.TargetFolder,
                    TargetPrinter = doc.TargetPrinter,
                    TriggerEvent = doc.TriggerEvent,
                    Type = doc.Type,
                    IsProcessingFormula = doc.IsProcessingFormula,
                    ProcessingFormula = doc.ProcessingFormula,
                    IsAllowReprint = doc.IsAllowReprint,
                    Visibility = Visibility.Visible,
                    IsEnabled = true,
                    Resource_Id = doc.Resource_Id

                });
            }
            // Pads the grid to at least five rows with hidden, disabled placeholders whose Id is
            // -1. For example, 2 documents give a loop from i = 1 to 3, which adds 3 placeholders
            // for 5 rows. With 5 or more documents nothing is added.
            int logCount = lstDocuments.Count;
            if (logCount < 5)
            {
                for (int i = 1; i <= (5 - logCount); i++)
                {
                    lstDocuments.Add(new EvlaViaCentralDocument()
                    {
                        Id = -1,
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
                        ReportingType = SLCDocumentType.Order.ToString(),
                        IsAllowReprint = false,
                        Visibility = Visibility.Hidden,
                        IsEnabled = false
                    });
                }

            }
            DocumentsDataGrid.ItemsSource = lstDocuments;
        }

        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Lets the borderless window be moved by dragging it while the left button is held down.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ButtonState == MouseButtonState.Pressed)
                DragMove();
        }

        /// <summary>
        /// Turns off the three optional choices, then turns each one back on under its own
        /// condition: international shipments allow international documents, an end-of-day license
        /// allows document reprints, and bulk shipments allow the bulk report. The label choice is
        /// not changed here.
        /// </summary>
        private void ShowDocumentButtons()
        {
            rdbtnReprintDocuments.IsEnabled = rdbtnReprintBulkReport.IsEnabled = rdbtnReprintIntlDocs.IsEnabled = false;
            if (shipRequest.IsInternational)
            {
                rdbtnReprintIntlDocs.IsEnabled = true;
            }
            if (Config.License.IsEndOfDay)
            {
                rdbtnReprintDocuments.IsEnabled = true;
            }
            if (shipRequest.IsBulkShipment)
            {
                rdbtnReprintBulkReport.IsEnabled = true;
            }
        }

        /// <summary>
        /// The label branch returns early because PrintLabels shows its own result message. Every
        /// other successful branch falls through to the shared "queued" message at the end.
        /// </summary>
        private void btnSubmit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (rdbtnReprintLabels.IsChecked.Value)
            {
                PrintLabels();
                return;
            }
            else if (rdbtnReprintDocuments.IsChecked.Value)
            {
                // Document reprints need the central data source, so an empty or whitespace
                // connection string stops the branch before anything is sent.
                if (string.IsNullOrWhiteSpace(Config.ERP.EvlaViaCentral.GetConnectionString()))
                {
                    EvlaViaMessageBox.Show("EvlaVia Central data source is not defined.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                List<EvlaViaCentralDocument> lstDocumentToReprint = new List<EvlaViaCentralDocument>();

                // Only rows flagged through the checkboxes are sent. The Output conversion is
                // written back onto the same objects the grid shows, so those rows keep the enum
                // name after submit.
                foreach (var doc in lstDocuments.Where(p => p.BooleanFlag).ToList())
                {
                    if (doc.Output == "Print")
                    {
                        doc.Output = ReportingOutput.Print.ToString();
                    }
                    else if (doc.Output == "Email+Print")
                    {
                        doc.Output = ReportingOutput.EmailAndPrint.ToString();
                    }
                    lstDocumentToReprint.Add(doc);
                }
                if (lstDocumentToReprint.Count == 0)
                {
                    EvlaViaMessageBox.Show("Please select at least one document to reprint", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                // The before-report formula, the reporter and the after-report formula run in this
                // order for the same shipRequest and shipResult.
                ActionFormulaHelper.Execute(ActionFormulaType.BeforeReport, shipRequest, shipResult);
                packingSlipReporter.EmailAndPrintPackingSlipReports(TriggerEvent.LogViewer, shipRequest.SLCShipmentInformation, shipRequest, shipResult, lstDocumentToReprint);

                ActionFormulaHelper.Execute(ActionFormulaType.AfterReport, shipRequest, shipResult);
            }
            else if (rdbtnReprintIntlDocs.IsChecked.Value)
            {
                // The copy count must be present and must parse as Int16. For example, "3" gives
                // 3, while "40000" is out of Int16 range and gets the "valid" error message.
                if (string.IsNullOrEmpty(txtReprintIntlNoCopies.Text.Trim()))
                {
                    EvlaViaMessageBox.Show("Enter Number Of Copies", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                Int16 copies;
                if (!Int16.TryParse(txtReprintIntlNoCopies.Text.Trim(), out copies))
                {
                    EvlaViaMessageBox.Show("Enter a valid Number Of Copies", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                new InternationalReportsManager().PrintReports(shipRequest, copies);
            }
            else if (rdbtnReprintBulkReport.IsChecked.Value)
            {
                PrintPostShipmentReport();
            }
            else
            {
                // No option was checked, so nothing is queued.
                EvlaViaMessageBox.Show("Select an option", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            EvlaViaMessageBox.Show("Reprinting has been queued.", "Reprint Documents");

        }

        private void ReprintIntlreport()
        {

        }

        /// <summary>
        /// Sends a saved label file straight to a printer. The file is looked up by the shipment's
        /// MultiOrderId under AppData\Labels, and a missing id or missing file ends with an error
        /// message.
        /// </summary>
        private void PrintLabels()
        {
            if (string.IsNullOrWhiteSpace(shipRequest.ShipmentInformation.MultiOrderId))
            {
                LogHelper.LogMessage($"Can't print label because Multi OrderId in ShipmentInformation is null", "", "PrintLabels");
                EvlaViaMessageBox.Show("Label could not be printed.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Double quotes, slashes and apostrophes are removed to build the file name. For
            // example, the id SO/100 becomes SO100.txt.
            string parcelName = shipRequest.ShipmentInformation.MultiOrderId.Replace("\"", "").Replace("/", "").Replace("'", "") + ".txt";
            string filePath = AppDomain.CurrentDomain.BaseDirectory + "\\AppData\\Labels\\" + parcelName;
            if (File.Exists(filePath))
            {
                EvlaViaResourceRepository repository = new EvlaViaResourceRepository();
                string labelPrinter = "";
                // The printer comes from the resource mapping stored under this config field name.
                // If there is no mapping, an empty string goes on to the formula step.
                EvlaVia.Configuration.Entities.EvlaViaDB.EvlaViaResourceMapping labelPrinterResource = repository.GetResourceMappingByConfigFieldName("InternaltionalDocPrinter");
                if (labelPrinterResource != null)
                {
                    labelPrinter = labelPrinterResource.ResourceValue;
                }
                // Every "~" is replaced with "." before the value is evaluated as a formula
                // against the shipment.
                labelPrinter = FormulaHelper.GetStringResult(labelPrinter.Replace("~", "."), shipRequest, shipResult);
                // A send failure is logged with its stack trace and reported to the user. Success
                // is reported here, which is why the submit handler returns after calling this
                // method.
                try
                {
                    RawPrinterHelper.SendFileToPrinter(labelPrinter, filePath);
                    EvlaViaMessageBox.Show("Reprinting has been queued.", "Reprint Documents");
                }
                catch (Exception ex)
                {
                    LogHelper.LogMessage($"Print Label Error at LogViewer: " + ex.Message + ex.StackTrace, "", "PrintLabels");
                    EvlaViaMessageBox.Show("Label could not be printed.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
            else
            {
                EvlaViaMessageBox.Show("Label could not be printed.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Prints the standard Post-BulkShipment ActiveReport and exports it as a PDF to the
        /// bulk-shipping target folder. The printer name is resolved through a formula, and the
        /// report data is read from the local SQLite config database over ODBC.
        /// </summary>
        private void PrintPostShipmentReport()
        {
            string reportPath = AppDomain.CurrentDomain.BaseDirectory + @"AppData\Reports\Standard\Post-BulkShipment.rpx";
            string exportPath = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.TargetFolder;
            string printerName = Config.ERP.Syspro.OrderOptions.OrderProcessing.BulkShipping.PrinterName;
            printerName = FormulaHelper.GetStringResult(printerName, shipRequest, shipResult);

            ReportsHelper reportsHelper = new ReportsHelper();
            string connectionString = "DRIVER=SQLite3 ODBC Driver;Database=" + AppDomain.CurrentDomain.BaseDirectory + "AppData\\SQLite\\EvlaVia_Config.db3;LongNames=0;Timeout=1000;NoTXN=0;SyncPragma=NORMAL;StepAPI=0;";
            List<ReportParameter> reportParameters = new List<ReportParameter>();
            // These three parameters identify the shipment for the report. A null bulk shipment id
            // or program is passed as an empty string instead of null.
            reportParameters.Add(new ReportParameter { Name = "ShipRequest_Id", Value = shipRequest.Id });
            reportParameters.Add(new ReportParameter { Name = "BulkShipmentId", Value = shipRequest.BulkShipmentId == null ? "" : shipRequest.BulkShipmentId });
            reportParameters.Add(new ReportParameter { Name = "ProgramName", Value = shipRequest.BulkShipmentProgram == null ? "" : shipRequest.BulkShipmentProgram });

            reportsHelper.PrintAndExport(ReportType.ActiveReport, reportPath, printerName, reportParameters, 1, exportPath, "Post-BulkShipmentReport.pdf", connectionString, dataSourceType.EvlaVia_Database.ToString());
        }

        /// <summary>
        /// Shows the label panel only while the label choice is checked, and collapses it
        /// otherwise.
        /// </summary>
        private void rdbtn_Checked(object sender, RoutedEventArgs e)
        {
            if (rdbtnReprintLabels.IsChecked.Value)
            {
                spReprintLabel.Visibility = Visibility.Visible;
            }
            else
            {
                spReprintLabel.Visibility = Visibility.Collapsed;
            }
        }

        private void rdbtnReprintIntlDocs_Checked(object sender, RoutedEventArgs e)
        {
            if (rdbtnReprintIntlDocs.IsChecked.Value)
            {
                spReprintInternationalDocs.Visibility = Visibility.Visible;
            }
            else
            {
                spReprintInternationalDocs.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Rejects typed characters that Utils.IsIntegerTextAllowed does not accept. The submit
        /// handler still checks the value with Int16.TryParse.
        /// </summary>
        private void txtReprintIntlNoCopies_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !Utils.IsIntegerTextAllowed(e.Text);
        }

        /// <summary>
        /// The select-all checkbox sets the flag only on enabled rows, so placeholder rows are
        /// never selected. Items.Refresh redraws the row checkboxes because the flags are changed
        /// on the objects directly.
        /// </summary>
        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox b = sender as CheckBox;
            foreach (var data in lstDocuments)
            {
                if (data.IsEnabled)
                    data.BooleanFlag = (bool)b.IsChecked;
            }
            DocumentsDataGrid.Items.Refresh();
        }

        /// <summary>
        /// Copies a row checkbox's state onto the document bound to that row, which is where submit
        /// looks for the selection.
        /// </summary>
        private void chkSelect_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox b = sender as CheckBox;
            ((sender as CheckBox).DataContext as EvlaViaCentralDocument).BooleanFlag = (bool)b.IsChecked;
        }

        private void rdbtnReprintDocuments_Checked(object sender, RoutedEventArgs e)
        {
            if (rdbtnReprintDocuments.IsChecked.Value)
            {
                spReprintDocs.Visibility = Visibility.Visible;
            }
            else
            {
                spReprintDocs.Visibility = Visibility.Collapsed;
            }
        }
    }
}
