/*
 * Drives a Purolator shipping window where the user edits a request bound to an
 * EvlaViaConfigurationViewModel, optionally fetches a rate estimate, then ships. A successful
 * shipment writes each returned label under AppData\Reports\Output\Labels, sends the first label
 * to the chosen printer, fills the label list and summary fields, and builds shipResult for the
 * caller to read. Errors from the rate call, the ship call, printing or saving all appear in a
 * SpeeDeePortalErrorResponseWindow under one heading. The view model is the shared state that
 * every button works through, and Reset returns both it and the displayed totals to their
 * defaults.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Win32;
using EvlaVia.CarrierApi.Common.Models;
using EvlaVia.Configuration;
using static EvlaVia.Configuration.Config;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Helpers.Printing;
using EvlaVia.WPF.UserControls.Prompts;
using EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal;

namespace EvlaVia.WPF.UserControls.Windows.Carriers.PurolatorC
{
    public partial class PurolatorCShipResponseWindow : Window
    {
        /// <summary>
        /// Built once in the constructor and set as the DataContext, so the XAML bindings and every
        /// handler share this one instance.
        /// </summary>
        private EvlaViaConfigurationViewModel _viewModel;

        /// <summary>
        /// Read by the caller after the window closes; it remains an empty ShipResult unless a
        /// shipment succeeds and ShipAndPrintButton_Click replaces it.
        /// </summary>
        public ShipResult shipResult = new ShipResult();

        private const string ErrorsHeading = "Purolator Errors";

        public PurolatorCShipResponseWindow(EvlaVia.Configuration.Entities.ShipRequest shipRequest)
        {
            InitializeComponent();

            // Empties the caller's own Parcels list before the view model wraps the request, so
            // the caller's object sees this change too.
            shipRequest.Parcels.Clear();
            _viewModel = new EvlaViaConfigurationViewModel(shipRequest);
            this.DataContext = _viewModel; // sets up bindings with the MVVM ViewModel
            this.Loaded += MainWindow_Loaded;
        }

        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
        }

        #region Rates/Ship buttons.

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            _viewModel.ResetToDefaults();
            MyDatePicker.SelectedDate = DateTime.Now;
            Charges.Content = "CAD 0.00/-";
            Taxes.Content = "CAD 0.00/-";
            Total.Content = "CAD 0.00/-";
            Pin.Content = "XXXXXXXXXXXX";
            Status.Content = $"Status: Drafting In Process...";
            EvlaViaMessageBox.Show("Configuration reset to defaults.");
            this.LabelListControl.ItemsSource = null;
        }

        private void GetRatesButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            // An estimate is requested only when the payment type is "Sender"; any other choice
            // shows a notice instead, and SelectedItem must be non-null here.
            if (PaymentType.SelectedItem.ToString() == "Sender")
            {
                var answer = _viewModel.GetRatesRequest();
                if (answer.IsSuccess)
                {
                    // Charges is the total minus taxes, e.g. TotalPrice 25.00 and TotalTaxes 3.25
                    // displays "CAD 21.75/-".
                    Charges.Content = $"CAD {(answer.TotalPrice - answer.TotalTaxes).ToString("0.00")}/-";
                    Taxes.Content = $"CAD {answer.TotalTaxes.ToString("0.00")}/-";
                    Total.Content = $"CAD {answer.TotalPrice.ToString("0.00")}/-";
                }
                else
                {
                    // Zeroes the figures so an earlier estimate is not left showing beside the
                    // errors.
                    Charges.Content = "CAD 0.00/-";
                    Taxes.Content = "CAD 0.00/-";
                    Total.Content = "CAD 0.00/-";

                    var errorsWindow = new SpeeDeePortalErrorResponseWindow(answer.Errors, ErrorsHeading);
                    errorsWindow.ShowDialog();
                }
            }
            else
                EvlaViaMessageBox.Show("Estimates are not available when Billing to Receiver or Third Party.", "Estimate Unavailable", MessageBoxButton.OK, MessageBoxImage.Exclamation);

            // Restores the normal cursor after either branch.
            Mouse.OverrideCursor = null;
        }

        #endregion

        private void ShipAndPrintButton_Click(object sender, RoutedEventArgs e)
        {
            Mouse.OverrideCursor = Cursors.Wait;

            var response = _viewModel.ShipAndPrintRequest();
            if (response.IsSuccess)
            {
                var labelItems = new List<SpeeDeePortalLabelRowItem>();
                foreach (var shipPackageResponse in response.ShipPackageResponse)
                {
                    // Writes each returned tracking number back onto the parcel with the matching
                    // sequence number, before MapShipResult reads the view model further down.
                    _viewModel.UpdateParcelTrackingNumber(shipPackageResponse.SequenceNumber, shipPackageResponse.TrackingNumber);

                    // Any output type other than "PDF" is saved with a .txt extension.
                    var extension = response.LabelOutputType == "PDF" ? ".pdf" : ".txt";

                    // Create the directory if it doesn't exist
                    var folderPath = Path.Combine(AppContext.BaseDirectory, "AppData\\Reports\\Output\\Labels");
                    if (!Directory.Exists(folderPath))
                    {
                        Directory.CreateDirectory(folderPath);
                    }

                    // For example, type "PDF", sequence "1" and tracking "T1" give
                    // PurolatorPDFLabel1_T1.pdf; an existing file with that name is overwritten by
                    // WriteAllBytes.
                    string tempFilePath = Path.Combine(folderPath, $"Purolator{response.LabelOutputType}Label{shipPackageResponse.SequenceNumber}_{shipPackageResponse.TrackingNumber}{extension}");

                    File.WriteAllBytes(tempFilePath, shipPackageResponse.ShippingLabel);

                    // SequenceNumber must be an integer string or int.Parse throws; RawContent
                    // decodes the same bytes as UTF-8 for the raw-printer and clipboard paths.
                    labelItems.Add(new SpeeDeePortalLabelRowItem
                    {
                        SequenceNumber = int.Parse(shipPackageResponse.SequenceNumber),
                        TrackingNumber = shipPackageResponse.TrackingNumber,
                        FilePath = tempFilePath,
                        RawBytes = shipPackageResponse.ShippingLabel,
                        RawContent = Encoding.UTF8.GetString(shipPackageResponse.ShippingLabel)
                    });
                }

                var isPdf = response.LabelOutputType == "PDF";
                // Looks up the printer resource and keeps the part after the first dot: "a.b"
                // becomes "b", "a.b.c" becomes "b", and a value without a dot is left unchanged.
                var printerName = EvlaViaResourceHelper.GetResourceValue("Printer", PrinterName.SelectedValue.ToString());
                if (printerName.Split('.').Length > 1)
                {
                    printerName = printerName.Split('.')[1];
                }

                var printErrors = new List<ErrorModel>();
                try
                {
                    // Only labelItems[0] is printed: PDFs go through PrinterHelper, anything else
                    // is sent to the spooler as raw text, and a false return from that becomes a
                    // PRINT_FAIL error.
                    if (isPdf)
                    {
                        PrinterHelper.SendPdfToPrinter_V2(labelItems[0].FilePath, printerName);
                    }
                    else if (!EvlaVia.Helpers.RawPrinterHelper.SendStringToPrinter(printerName, labelItems[0].RawContent))
                    {
                        printErrors.Add(new ErrorModel
                        {
                            Code = "PRINT_FAIL",
                            Description = $"Label {labelItems[0].TrackingNumber}: spooler rejected the raw job for printer '{printerName}'."
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from either print path are collected rather than rethrown, so the
                    // label list and shipResult below are still filled in.
                    printErrors.Add(new ErrorModel { Code = ex.HResult.ToString(), Description = $"[{labelItems[0].TrackingNumber}] {ex.Message}", AdditionalInformation = ex.HelpLink });
                }

                // Print errors are shown in a dialog but do not abandon the success path.
                if (printErrors.Count > 0)
                {
                    new SpeeDeePortalErrorResponseWindow(printErrors, ErrorsHeading).ShowDialog();
                }

                // A DataTemplate is needed to display the events in the LabelListControl
                this.LabelListControl.ItemsSource = labelItems;

                Charges.Content = $"{response.ShipmentCharges ?? "N/A"}";
                Taxes.Content = $"{response.TotalTaxes ?? "N/A"}";
                Total.Content = $"{response.ShipmentChargesWithTaxes ?? "N/A"}";
                Pin.Content = $"{response.MasterTrackingNumber}";
                Status.Content = "Status: Shipment Successful!";

                // Maps the view model first, then overwrites the charges: all four charge fields
                // take GrossShipmentCharges and the two ERP fields copy the negotiated and
                // published values, so all six end up equal.
                shipResult = _viewModel.MapShipResult();
                shipResult.ShipmentInformation.MasterTrackingNumber = response.MasterTrackingNumber;
                shipResult.ShipmentInformation.ShipmentNegotiatedCharge = response.GrossShipmentCharges;
                shipResult.ShipmentInformation.ShipmentAndHandlingNegotiatedCharge = response.GrossShipmentCharges;
                shipResult.ShipmentInformation.ShipmentPublishedCharge = response.GrossShipmentCharges;
                shipResult.ShipmentInformation.ShipmentAndHandlingPublishedCharge = response.GrossShipmentCharges;
                shipResult.ShipmentInformation.ErpFreightCharge = shipResult.ShipmentInformation.ShipmentNegotiatedCharge;
                shipResult.ShipmentInformation.ErpFreightCost = shipResult.ShipmentInformation.ShipmentPublishedCharge;

                // Swaps the action buttons for the label preview panel.
                ButtonsPanel.Visibility = Visibility.Collapsed;
                PreviewPanel.Visibility = Visibility.Visible;
            }
            else
            {
                Charges.Content = "CAD 0.00/-";
                Taxes.Content = "CAD 0.00/-";
                Total.Content = "CAD 0.00/-";
                Pin.Content = "XXXXXXXXXXXX";
                Status.Content = $"Status: Drafting In Process...";

                var errorsWindow = new SpeeDeePortalErrorResponseWindow(response.Errors, ErrorsHeading);
                errorsWindow.ShowDialog();
            }

            Mouse.OverrideCursor = null;

            // When the utility-shutdown option is set, the window closes itself after every ship
            // attempt, whether it succeeded or failed.
            if (EvlaVia.Configuration.Config.SystemSetup.CarrierOptions.PurolatorC.IsUtilityShutdown)
            {
                Close();
            }
        }

        #region Label preview/save actions 
        // Preview button action
        private void OpenLabel_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as Button;
            // The button's Tag carries the label file path; a null or missing path does nothing
            // because File.Exists returns false.
            var filePath = btn.Tag?.ToString();
            if (File.Exists(filePath))
            {
                // UseShellExecute opens the file with whatever application the shell associates
                // with its extension.
                Process.Start(new ProcessStartInfo(filePath) { UseShellExecute = true });

                // signal that all the labels have been previewed.
                btn.Background = (Brush)new BrushConverter().ConvertFromString("#FF4CB1E2");
            }
        }

        // Copy to Clipboard button action
        private void CopyLabel_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;            
            // The button's Tag carries the label text; a null or empty value does nothing.
            var content = button.Tag?.ToString();

            if (!string.IsNullOrEmpty(content))
            {
                // Uses the Windows Forms clipboard to place the label text.
                System.Windows.Forms.Clipboard.SetText(content);

                // signal that all the text labels have been copied.
                button.Background = (Brush)new BrushConverter().ConvertFromString("#FF4CB1E2");
            }
        }

        // Save button action
        private void SaveLabel_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var item = button.DataContext as SpeeDeePortalLabelRowItem;

            // The suggested file name is the last backslash-separated segment of the stored path,
            // and DefaultExt depends on whether that path ends in "pdf".
            string[] pathParts = item.FilePath.Split('\\');
            var saveFileDialog = new SaveFileDialog
            {
                FileName = pathParts[pathParts.Length - 1],
                DefaultExt = item.FilePath.EndsWith("pdf") ? ".pdf" : ".txt",
                Filter = "All files (*.*)|*.*"
            };

            if (saveFileDialog.ShowDialog() == true)
            {
                try
                {
                    // RawBytes is written when present; RawContent is re-encoded as UTF-8 only
                    // when RawBytes is null.
                    File.WriteAllBytes(saveFileDialog.FileName, item.RawBytes ?? Encoding.UTF8.GetBytes(item.RawContent));

                    // signal that all the labels have been copied.
                    button.Background = (Brush)new BrushConverter().ConvertFromString("#FF4CB1E2");
                    
                    EvlaViaMessageBox.Show("Label(s) saved successfully!");
                }
                catch (Exception ex)
                {
                    // A red background marks a failed save, and the error window shows the
                    // exception's HResult and message.
                    button.Background = Brushes.Red;
                    var errorsWindow = new SpeeDeePortalErrorResponseWindow(new List<ErrorModel> { new ErrorModel { Code = ex.HResult.ToString(), Description = ex.Message, AdditionalInformation = ex.HelpLink } }, ErrorsHeading);
                    errorsWindow.ShowDialog();
                }
            }
        }

        // event handler for collapse button on the preview screen.
        private void RemoveButton_Feedback_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion
    }
}
