/*
 * Coordinates the end-of-day closeout run and the checks that come before it.
 * PerformEndOfDayAndCloseout runs the LTL closeout and loads the shipments due for closeout. It
 * then runs email consolidation followed by CloseoutManager on that same list, and ends in its
 * finally block with a progress report of 100 marked done. IsValidSLCSchema and IsValidCloseout
 * are the pre-checks; each shows a message box through the dispatcher and returns false at the
 * first failed condition.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.WPF.UserControls.Models;
using EvlaVia.WPF.UserControls.Prompts;

namespace EvlaVia.Library.SLC
{
    public class SLCEventsManager
    {
        /// <summary>
        /// Used for message boxes and also handed to CloseoutManager.
        /// </summary>
        private readonly Dispatcher dispatcher;
        ShipmentInformationRepository siRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);
        private readonly LTLCloseoutManager ltlCloseoutManager;
        private readonly CloseoutManager closeoutManager;
        private readonly ConsolidatedEmailsManager consolidatedEmailsManager;

        public SLCEventsManager(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
            ltlCloseoutManager = new LTLCloseoutManager();
            closeoutManager = new CloseoutManager(dispatcher);
            consolidatedEmailsManager = new ConsolidatedEmailsManager();
        }

        /// <summary>
        /// The stages share one progress scale: LTL closeout uses 3–20, loading uses 21–25,
        /// consolidation uses 27–50, and the final report is 100.
        /// </summary>
        public void PerformEndOfDayAndCloseout(bool isFormula, string closeoutFormulaName, DateTime closeoutDate, IProgress<ProgressReportModel> Progress)
        {
            bool isCompleted = false;
            try
            {
                // LTL closeout and consolidation catch their own exceptions, so a failure inside
                // them still lets the run continue and end as completed.
                ltlCloseoutManager.LTLCloseout(Progress);
                Progress.Report(new ProgressReportModel { Value = 21, Message = "Getting Shipments to perform LTL-Closeout and Closeout." });
                List<SLCShipmentInformation> slcShipmentInformations = siRepository.GetForCloseout(isFormula, closeoutFormulaName, closeoutDate);

                Progress.Report(new ProgressReportModel { Value = 25, Message = slcShipmentInformations.Count.ToString() + " Shipments have been found to be processed." });

                // With nothing to close out, the run counts as completed and the later stages are
                // skipped.
                if (slcShipmentInformations.Count < 1)
                {
                    isCompleted = true;
                    return;
                }

                consolidatedEmailsManager.PerformConsolidation(slcShipmentInformations, Progress);
                closeoutManager.Closeout(isFormula, closeoutFormulaName, slcShipmentInformations, Progress);
                isCompleted = true;
            }
            finally
            {
                // There is no catch, so an exception from loading or from Closeout propagates
                // after this report is sent with IsError set.
                Progress.Report(new ProgressReportModel { Value = 100, Message = isCompleted ? "The entire Closeout process has been completed." : "The Closeout process has failed.", IsError = !isCompleted, IsDone = true });
            }
        }

        public bool IsValidSLCSchema()
        {
            // The data source is checked first, so the schema comparison runs only when a
            // connection string is configured.
            if (string.IsNullOrWhiteSpace(Config.ERP.EvlaViaCentral.GetConnectionString()))
            {
                ShowErrorMessage("EOD Data Source is not defined");
                return false;
            }
            SLCSchemaManager sch = new SLCSchemaManager();
            bool isSync = sch.IsEODSchemaSynchronized();
            if (!isSync)
            {
                ShowErrorMessage("You can't perform EOD Close-out until EOD schema is synchronized.");
                return false;
            }
            return true;
        }

        public bool IsValidCloseout(bool isFormula, string eodFormulaName)
        {
            EODSiteCloseRepository eodSiteCloseRepository = new EODSiteCloseRepository();
            // A closeout that is already running blocks this one before the formula choice is even
            // checked.
            bool isCloseOutRunning = eodSiteCloseRepository.IsAnotherCloseoutRunning();
            if (isCloseOutRunning)
            {
                ShowErrorMessage("Another Close-out is already in progress.");
                return false;
            }
            if (isFormula && string.IsNullOrWhiteSpace(eodFormulaName))
            {
                ShowErrorMessage("Please select EOD Close-out formula");
                return false;
            }
            return true;
        }

        private void ShowErrorMessage(string errorMessage)
        {
            // Dispatcher.Invoke runs the message box on the dispatcher's thread and waits for it
            // to return, so the checks can be called from another thread.
            dispatcher.Invoke(() =>
            {
                EvlaViaMessageBox.Show(errorMessage, "", MessageBoxButton.OK, MessageBoxImage.Hand);
            });
        }
    }
}
