/*
 * Runs the SLC closeout for a list of shipment records and reports progress through IProgress.
 * Closeout first inserts a site-close record; then PerformCloseout sends packing slips for each
 * non-void record and sets every record to status 'C'. The site close is then ended, and a final
 * message at 99 reports either the error text or completion. Exceptions from the insert or the
 * loop are caught and become that final message.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration.Entities;
using EvlaVia.Library.Reporting;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.WPF.UserControls.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;

namespace EvlaVia.Library.SLC
{
    internal class CloseoutManager
    {
        private Dispatcher dispatcher;
        private PackingSlipReporter packingSlipReport = new PackingSlipReporter();
        private ShipmentInformationRepository siRepository = new ShipmentInformationRepository(Configuration.Config.ERP.EvlaViaCentral.IsNewSLC);

        internal CloseoutManager(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        internal void Closeout(bool isFormula, string eodFormulaName, List<SLCShipmentInformation> lstSLCShipmentInformation, IProgress<ProgressReportModel> Progress)
        {
            bool hasError = false;
            string errorMessage = string.Empty;
            EODSiteCloseRepository eodSiteCloseRepository = new EODSiteCloseRepository();
            long eodSiteCloseId = 0;
            try
            {
                //EOD Checks
                eodSiteCloseId = eodSiteCloseRepository.Insert(isFormula, eodFormulaName, lstSLCShipmentInformation);
                //Do EODProcedure
                PerformCloseout(lstSLCShipmentInformation, Progress);
                Progress.Report(new ProgressReportModel { Value = 85, Message = "Closing Closeout process." });
            }
            catch (Exception ex)
            {
                errorMessage = "An error Occured while performing Closeout " + Environment.NewLine
                    + ex.Message;

                hasError = true;
            }
            finally
            {
                // Runs on success and failure alike, so the site-close record is ended even when a
                // record fails partway through the loop. Records handled before the failure keep
                // their 'C' status.
                eodSiteCloseRepository.EndEODSiteClose(eodSiteCloseId);
                if (hasError)
                {
                    //Error Message
                    Progress.Report(new ProgressReportModel { Value = 99, Message = errorMessage });
                }
                else
                {
                    //Complete Message
                    Progress.Report(new ProgressReportModel { Value = 99, Message = "SLC Closeout has been completed" });
                }
            }
        }

        private void PerformCloseout(List<SLCShipmentInformation> lstSLCShipmentInformation, IProgress<ProgressReportModel> Progress)
        {
            ShipRequest shipRequest = new ShipRequest();
            Progress.Report(new ProgressReportModel { Value = 55, Message = "Processig Closeout Documents." });
            decimal count = 1;
            // Only non-void records count toward the total in the progress text. When every record
            // is void, the division below never runs.
            int total = lstSLCShipmentInformation.Count(p => !p.IsVoidIndicator);
            foreach (var eodShipmentInformation in lstSLCShipmentInformation)
            {
                if (!eodShipmentInformation.IsVoidIndicator)
                {
                    string progressText = $"Processing {count}/{total} SLCShipment in Closeout process";
                    //Calculate Progress
                    decimal CalculatedProgress = (count / total) * 44;
                    CalculatedProgress = 55 + CalculatedProgress;
                    CalculatedProgress = decimal.Round(CalculatedProgress, 0);
                    //Report Progress
                    ReportProgress(Progress, progressText, Convert.ToInt32(CalculatedProgress));
                    // One new, empty ShipRequest is shared by every packing-slip call.
                    packingSlipReport.EmailAndPrintPackingSlipReports(TriggerEvent.Closeout, eodShipmentInformation, shipRequest, null, null);
                }
                // Void records skip the packing slip but are still set to status 'C'.
                siRepository.ChangeStatus('C', eodShipmentInformation.Id);

                count = count + 1;
            }
        }

        /// <summary>
        /// Returns without reporting when no progress receiver was given.
        /// </summary>
        private void ReportProgress(IProgress<ProgressReportModel> Progress, string message, int value, bool isError = false, bool isDone = false)
        {
            if (Progress == null)
                return;
            Progress.Report(new ProgressReportModel { Message = message, Value = value, IsError = isError, IsDone = isDone });
        }
    }
}
