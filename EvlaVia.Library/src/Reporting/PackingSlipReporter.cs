/*
 * Produces closeout documents (packing slips) after a shipment, either per order at a trigger
 * event or consolidated for one email address across several orders. For each configured document
 * it evaluates the DocumentIf formula against the ship request and result, then delivers it
 * through a custom processing formula, the packing slip printer, or the SLC email helper. An error
 * in one document is logged and swallowed so the other documents still run, and the per-order path
 * also logs generated, skipped and failed counts with the elapsed time.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers.SLC;
using EvlaVia.Configuration.Models;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Reports;
using System;
using System.Linq;

namespace EvlaVia.Library.Reporting
{
    public class PackingSlipReporter
    {
        /// <summary>
        /// Both helpers are created once per reporter and reused for every document it handles.
        /// </summary>
        private SLCEmailHelper slcEmailHelper = new SLCEmailHelper();
        private PackingSlipPrinter packingSlipPrinter = new PackingSlipPrinter();

        public void EmailAndPrintPackingSlipReports(TriggerEvent triggerEvent, SLCShipmentInformation slcShipmentInformation, ShipRequest shipRequest, ShipResult shipResult = null,
            System.Collections.Generic.List<EvlaViaCentralDocument> lstSelectedDocuments = null)
        {
            if (shipRequest.IsPending)
            {
                // we don't send PackingSlip for not Shipped order
                return;
            }

            // The label is the parent order's id, or "(unknown)" when the request or its parent
            // order is null; it is used only in log messages.
            var orderLabel = GetParentOrderId(shipRequest);
            // Only documents whose TriggerEvent string equals the trigger's enum name are kept.
            var packingSlipConfigs = EvlaVia.Configuration.Config.ERP.EvlaViaCentral.CustomerReporting.PackingSlips
                .Where(p => p.TriggerEvent == triggerEvent.ToString()).ToList();
            // A non-empty caller selection replaces the configured list entirely, bypassing the
            // trigger filter; a null or empty selection keeps the configured documents.
            if (lstSelectedDocuments != null && lstSelectedDocuments.Count > 0)
            {
                packingSlipConfigs = lstSelectedDocuments;
            }
            if (packingSlipConfigs.Count < 1)
            {
                LogHelper.SLCLogMessage(
                    $"No Packing Slip setting is found at the time of {triggerEvent} (order {orderLabel}).");
                return;
            }

            LogHelper.SLCLogMessage(
                $"{packingSlipConfigs.Count} Closeout Document(s) found for order {orderLabel} at {triggerEvent}. " +
                $"Document queue depth: {DocumentJobQueue.Instance.PendingCount}.");
            var sw = System.Diagnostics.Stopwatch.StartNew();
            // With three documents where one has a false DocumentIf and one throws, the summary
            // reads generated 1, skipped 1, failed 1.
            int generated = 0;
            int skipped = 0;
            int failed = 0;
            foreach (var packingSlip in packingSlipConfigs)
            {
                try
                {
                    // The shipment information is attached to the request before each DocumentIf
                    // so the formula can reference it; the same value is reassigned on every pass.
                    shipRequest.SLCShipmentInformation = slcShipmentInformation;
                    // A false DocumentIf counts as skipped; an exception while evaluating it lands
                    // in the catch and counts as failed.
                    bool isMeet = FormulaHelper.GetBooleanResult(packingSlip.DocumentIf, shipRequest, shipResult);
                    if (!isMeet)
                    {
                        skipped++;
                        continue;
                    }
                    EmailAndPrintPackingSlipReport(triggerEvent, slcShipmentInformation, packingSlip, shipRequest,
                        shipResult);
                    generated++;
                }
                catch (Exception e)
                {
                    failed++;
                    // a failing document never takes down the remaining documents or the shipment itself
                    LogHelper.SLCLogMessage(
                        $"Document '{packingSlip.ReportName}' failed for order {orderLabel} at {triggerEvent} -> " +
                        $"{e.GetType().Name}: {e.Message}");
                    LogHelper.SLCLogMessage(e.ToString());
                }
            }

            sw.Stop();
            LogHelper.SLCLogMessage($"Closeout documents for order {orderLabel} at {triggerEvent} finished in " +
                                    $"{sw.Elapsed.TotalSeconds:F1}s - generated: {generated}, " +
                                    $"skipped by DocumentIf: {skipped}, failed: {failed}.");
        }

        public void EmailAndPrintPackingSlipReport(TriggerEvent triggerEvent, SLCShipmentInformation slcShipmentInformation,
            EvlaViaCentralDocument packingSlipConfig, ShipRequest shipRequest, ShipResult shipResult = null)
        {
            // Output is compared to the Print enum name; any other value, including null, falls
            // through to email.
            bool isPrint = packingSlipConfig.Output == ReportingOutput.Print.ToString();

            // A processing formula applies only when the flag is set and the text is non-empty; a
            // flagged but empty formula falls back to print or email.
            bool isProcessingFormula = packingSlipConfig.IsProcessingFormula &&
                                       !string.IsNullOrEmpty(packingSlipConfig.ProcessingFormula);

            if (isProcessingFormula)
            {
                // A custom processing formula manages its own delivery, so the built-in email/print
                // delivery is skipped.
                shipRequest.AddObjectAtCurrentIteration(
                    EntityName.EvlaViaCentralDocument.ToString(), packingSlipConfig,
                    EvlaViaEntityType.EvlaVia);
                // The string result is discarded; the formula does its work while evaluated, with
                // the document config just registered on the request.
                FormulaHelper.GetStringResult(packingSlipConfig.ProcessingFormula, shipRequest, shipResult);
            }
            else if (isPrint)
            {
                packingSlipPrinter.PrintPackingSlips(triggerEvent, slcShipmentInformation, packingSlipConfig, shipRequest,
                    shipResult);
            }
            else
            {
                slcEmailHelper.EmailPackingSlipReport(triggerEvent, slcShipmentInformation, packingSlipConfig);
            }
        }

        // email a consolidated packing slip for a multi order w/ specific email
        public void EmailAndExportPackingSlipReportsConsolidatedByEmail(string email,
            TriggerEvent triggerEvent,
            System.Collections.Generic.List<SLCShipmentInformation> slcShipmentInformations, ShipRequest shipRequest,
            ShipResult shipResult = null)
        {
            // Every ConsolidatedEmails entry is used with no trigger filter and no pending check,
            // and shipment information is not set on the request before DocumentIf; triggerEvent
            // is only passed on and logged.
            var packingSlipConfigs = EvlaVia.Configuration.Config.ERP.EvlaViaCentral.CustomerReporting.ConsolidatedEmails.ToList();
            if (packingSlipConfigs.Count < 1)
            {
                LogHelper.SLCLogMessage($"No Packing Slip setting is found at the time of {triggerEvent}.");
                return;
            }

            foreach (var packingSlip in packingSlipConfigs)
            {
                try
                {
                    bool isMeet = FormulaHelper.GetBooleanResult(packingSlip.DocumentIf, shipRequest, shipResult);
                    if (!isMeet)
                    {
                        continue;
                    }

                    // The string first argument selects the email overload below, not the
                    // per-order one.
                    EmailAndPrintPackingSlipReport(email, triggerEvent, slcShipmentInformations, packingSlip,
                        shipRequest, shipResult);
                }
                catch (Exception e)
                {
                    LogHelper.SLCLogMessage(
                        $"Consolidated document '{packingSlip.ReportName}' failed for {email} -> " +
                        $"{e.GetType().Name}: {e.Message}");
                    LogHelper.SLCLogMessage(e.ToString());
                }
            }
        }

        /// <summary>
        /// Consolidated counterpart of the single-document method: it has no print branch, so a
        /// document without a processing formula is always emailed to the given address with all
        /// shipment informations.
        /// </summary>
        public void EmailAndPrintPackingSlipReport(string email, TriggerEvent triggerEvent,
            System.Collections.Generic.List<SLCShipmentInformation> slcShipmentInformations,
            EvlaViaCentralDocument packingSlipConfig, ShipRequest shipRequest, ShipResult shipResult = null)
        {
            bool isProcessingFormula = packingSlipConfig.IsProcessingFormula &&
                                       !string.IsNullOrEmpty(packingSlipConfig.ProcessingFormula);

            if (isProcessingFormula)
            {
                // A custom processing formula manages its own delivery, so the built-in email
                // delivery is skipped.
                shipRequest.AddObjectAtCurrentIteration(
                    EntityName.EvlaViaCentralDocument.ToString(), packingSlipConfig,
                    EvlaViaEntityType.EvlaVia);
                FormulaHelper.GetStringResult(packingSlipConfig.ProcessingFormula, shipRequest, shipResult);
            }
            else
                slcEmailHelper.EmailPackingSlipReport(email, triggerEvent, slcShipmentInformations, packingSlipConfig);
        }

        /// <summary>
        /// Returns ParentOrder.OrderId when a parent exists; that id may itself be null, which
        /// leaves the log label empty.
        /// </summary>
        private static string GetParentOrderId(ShipRequest shipRequest)
        {
            if (shipRequest == null || shipRequest.ParentOrder == null)
            {
                return "(unknown)";
            }

            return shipRequest.ParentOrder.OrderId;
        }
    }
}
