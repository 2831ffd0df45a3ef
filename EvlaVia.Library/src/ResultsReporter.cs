/*
 * Finishes a shipment after the carrier step: it sets the final status, runs action formulas at
 * fixed points, persists end-of-day data, queues packing slips and international documents, posts
 * results to the ERP and may show an operator popup. ReportResults either picks a terminal status
 * or runs the carrier path and then calls GenerateSLCDocuments, which calls ReportERPResults when
 * the request asks for it. Both later methods can also be called on their own, so each repeats the
 * pending and cancelled checks. Operator dialogs go through the WPF application dispatcher, so a
 * running Application is needed whenever one is raised.
 */
using System;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Library;
using EvlaVia.Helpers.Reports;
using EvlaVia.Library.Results;
using EvlaVia.Library.Transformers.Outbound;
using EvlaVia.SLC.Library.Managers;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.Library
{
    public class ResultsReporter
    {
        #region Fields

        /// <summary>
        /// These reporters and managers are created once per ResultsReporter and reused for every
        /// shipment it handles.
        /// </summary>
        private ERPResultsReporter erpResultsReporter = new ERPResultsReporter();
        private EODResultsReporter eodResultsReporter = new EODResultsReporter();
        private OutboundTransformer outboundTransformer = new OutboundTransformer();
        private InternationalReportsManager internationalReportsManager = new InternationalReportsManager();
        private Reporting.PackingSlipReporter packingSlipReporter = new Reporting.PackingSlipReporter();

        #endregion

        #region Methods Public

        public void ReportResults(ShipRequest shipRequest, ShipResult shipResult, System.Windows.Threading.Dispatcher dispatcher = null)
        {
            // Only the first matching case applies: cancelled wins over a postal mismatch, and a
            // mismatch over a return; none of these three runs formulas, transformation or later
            // reporting.
            if (shipRequest.IsCancelled)
            {
                shipRequest.Status = ShipmentStatus.Cancelled.ToString();
            }
            else if (IsUnmatchedPostalCode(shipRequest, shipResult))
            {
                // Suspend is set only when the operator declines to confirm the shipped address in
                // the mismatch prompt.
                shipRequest.Status = ShipmentStatus.Suspend.ToString();

            }
            else if (shipRequest.IsReturnShipment)
            {
                shipRequest.Status = ShipmentStatus.Returned.ToString();
            }
            else
            {
                // The order is fixed: PreCarrier formulas, then the outbound transformation, then
                // PostCarrier formulas.
                ActionFormulaHelper.Execute(ActionFormulaType.PreCarrier, shipRequest, shipResult);
                outboundTransformer.PerformTransformation(shipRequest, shipResult);
                ActionFormulaHelper.Execute(ActionFormulaType.PostCarrier, shipRequest, shipResult);
                // Checked again so that a cancellation set during the carrier steps stops the
                // rest.
                if (shipRequest.IsCancelled)
                {
                    shipRequest.Status = ShipmentStatus.Cancelled.ToString();
                }
                else
                {


                    // End-of-day data is saved only when the request has none yet or its Id is
                    // still 0, so a rerun does not persist it twice; PostEODPersist formulas run
                    // only when the save returns a record.
                    if (shipRequest.SLCShipmentInformation == null || shipRequest.SLCShipmentInformation.Id == 0)
                    {
                        var slcShipmentInformation = eodResultsReporter.Report(shipRequest, shipResult);

                        if (slcShipmentInformation != null)
                        {
                            shipRequest.SLCShipmentInformation = slcShipmentInformation;
                            ActionFormulaHelper.Execute(ActionFormulaType.PostEODPersist, shipRequest, shipResult);
                        }
                    }
                    // Documents and ERP reporting go ahead even when nothing new was persisted,
                    // using any information already on the request.
                    GenerateSLCDocuments(shipRequest, shipResult, dispatcher);
                }
            }
        }

        /// <summary>
        /// Generates SLC documents. To be used after ReportResults because this requires some information to be available first.
        /// </summary>
        /// <param name="shipRequest"></param>
        /// <param name="shipResult"></param>
        public void GenerateSLCDocuments(ShipRequest shipRequest, ShipResult shipResult, System.Windows.Threading.Dispatcher dispatcher = null)
        {
            // Pending and cancelled requests only get their status set and produce no documents or
            // ERP posting.
            if (shipRequest.IsPending)
            {
                shipRequest.Status = ShipmentStatus.Pending.ToString();
                return;
            }
            else if (shipRequest.IsCancelled)
            {
                shipRequest.Status = ShipmentStatus.Cancelled.ToString();
                return;
            }

            var slcShipmentInformation = shipRequest.SLCShipmentInformation;
            // Without end-of-day information no packing slips are queued, but ERP reporting below
            // can still run.
            if (slcShipmentInformation != null)
            {
                // The job is given 600 seconds, that is 10 minutes, and its label carries the
                // parent order id or Unknown.
                const int slcDocsTimeoutSeconds = 600;
                DocumentJobQueue.Instance.Run(
                    $"SLC documents for order {(shipRequest.ParentOrder != null ? shipRequest.ParentOrder.OrderId : "Unknown")}",
                    () =>
                    {
                        // Packing slips are emailed and printed for the transaction trigger before
                        // the EODCarrier formulas run, both inside the same queued job.
                        var triggerEvent = TriggerEvent.Transaction;
                        packingSlipReporter.EmailAndPrintPackingSlipReports(triggerEvent, slcShipmentInformation, shipRequest, shipResult);
                        ActionFormulaHelper.Execute(ActionFormulaType.EODCarrier, shipRequest, shipResult);
                    },
                    TimeSpan.FromSeconds(slcDocsTimeoutSeconds));
            }

            if (shipRequest.IsRunERPResultsReporter)
            {
                ReportERPResults(shipRequest, shipResult, dispatcher);
            }
        }

        public void ReportERPResults(ShipRequest shipRequest, ShipResult shipResult, System.Windows.Threading.Dispatcher dispatcher = null)
        {
            if (shipRequest.IsPending)
            {
                shipRequest.Status = ShipmentStatus.Pending.ToString();
                return;
            }
            else if (shipRequest.IsCancelled)
            {
                shipRequest.Status = ShipmentStatus.Cancelled.ToString();
                return;
            }

            // An invoiced request stops here, skipping the ERP posting, international documents,
            // PostCarrierERPResult formulas and notification.
            if (shipRequest.Status == ShipmentStatus.Invoiced.ToString())
            {
                return;
            }

            // Results go to the ERP first; international documents are then queued with no time
            // limit, followed by PostCarrierERPResult formulas and the optional popup.
            erpResultsReporter.ReportResultsToERP(shipRequest, shipResult, dispatcher);

            DocumentJobQueue.Instance.Run(
                $"Print international documents for order {(shipRequest.ParentOrder != null ? shipRequest.ParentOrder.OrderId : "Unknown")}",
                () => internationalReportsManager.PrintReports(shipRequest),
                null);

            ActionFormulaHelper.Execute(ActionFormulaType.PostCarrierERPResult, shipRequest, shipResult);

            DisplayNotification(shipRequest, shipResult);
        }

        private void DisplayNotification(ShipRequest shipRequest, ShipResult shipResult)
        {
            // Automated shipping never shows the popup.
            if (shipRequest.IsAutomatedShipping)
            {
                return;
            }

            string message = string.Empty;

            string popupMessageIfFormula = Config.ERP.FormulaOptions.PopupMessaging.PostTransactionPopupIf;
            string popupMessage = Config.ERP.FormulaOptions.PopupMessaging.PostTransactionMessage;

            // The popup needs both a condition formula and a message formula; the condition must
            // evaluate to true and the message to non-blank text.
            if (string.IsNullOrWhiteSpace(popupMessageIfFormula) || string.IsNullOrWhiteSpace(popupMessage))
                return;

            bool result = FormulaHelper.GetBooleanResult(popupMessageIfFormula, shipRequest, shipResult);

            if (!result)
                return;

            message += FormulaHelper.GetStringResult(popupMessage, shipRequest, shipResult);
            if (string.IsNullOrWhiteSpace(message))
                return;

            ShowUserNotification(message);
        }

        private static void ShowUserNotification(string message)
        {
            Action dialogAction = () => EvlaViaMessageBox.Show(message, "User Notification",
                System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);

            // On the document-job worker a blocking UI dialog would stall every queued
            // shipment, so post it to the UI thread without waiting. On the caller thread
            // keep it modal.
            if (DocumentJobQueue.IsOnQueueThread)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(dialogAction);
            }
            else
            {
                System.Windows.Application.Current.Dispatcher.Invoke(dialogAction);
            }
        }

        private bool IsUnmatchedPostalCode(ShipRequest shipRequest, ShipResult shipResult)
        {
            // With the warning switched off, every shipment is treated as matched.
            if (!Config.SystemSetup.AdminOptions.OperatorOptions.IsWarningForUnmatchedPostalCodes)
                return false;

            // Both sides are reduced to trimmed city and state plus the first five postal code
            // characters, so a ZIP+4 suffix is ignored: 45402-1234 and 45402 both give "Dayton OH,
            // 45402" and match.
            string requestedDestination = $"{SLLib.Trim(shipRequest.ShipTo.City)} {SLLib.Trim(shipRequest.ShipTo.StateProvinceCounty)}, {Utils.Left(shipRequest.ShipTo.PostalCode, 5)}";

            string shippedDestination = $"{SLLib.Trim(shipResult.ShipTo.City)} {SLLib.Trim(shipResult.ShipTo.StateProvinceCounty)}, {Utils.Left(shipResult.ShipTo.PostalCode, 5)}";

            if (requestedDestination == shippedDestination)
                return false;

            // An automated run cannot ask anyone, so the mismatch is logged and the shipment is
            // treated as matched.
            if (shipRequest.IsAutomatedShipping)
            {
                LogHelper.LogMessage(
                    "Unmatched postal codes on automated shipment for order " + (shipRequest.ParentOrder != null ? shipRequest.ParentOrder.OrderId : "Unknown")
                    + ". Requested: '" + requestedDestination + "', shipped: '" + shippedDestination + "'. The shipment was kept - review it and void in the carrier software if it is wrong.",
                    "", "IsUnmatchedPostalCode");
                return false;
            }

            string message = "Unmatched Postal Codes" + Environment.NewLine + Environment.NewLine
                           + "Requested City State, Postal Code = " + requestedDestination + Environment.NewLine
                           + "Shipped City State, Postal Code = " + shippedDestination + Environment.NewLine + Environment.NewLine
                           + "Shipment sent to correct address?";

            return !IsShippedDestinationConfirmed(message);
        }

        // Apart from IsUnmatchedPostalCode, so that its prompt's WPF types load only when the operator is asked.
        private static bool IsShippedDestinationConfirmed(string message)
        {
            System.Windows.MessageBoxResult result = System.Windows.MessageBoxResult.None;
            // Invoke blocks until the dialog closes on the UI thread, and the answer comes back
            // through the captured local.
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                result = EvlaViaMessageBox.Show(message, "Postal Code Mismatch", System.Windows.MessageBoxButton.YesNo,
                    System.Windows.MessageBoxImage.Question);
            });

            // Any answer other than Yes counts as not confirmed and brings a second message asking
            // to void the shipment.
            if (result == System.Windows.MessageBoxResult.Yes)
                return true;

            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                EvlaViaMessageBox.Show("Please void shipment in the carrier software", "Postal Code Mismatch", 
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Information);
            });                 

            return false;
        }      

        #endregion
    }
}
