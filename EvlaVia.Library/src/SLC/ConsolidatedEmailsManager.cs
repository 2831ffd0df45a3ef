/*
 * Sends packing slip reports grouped by recipient email address as one stage of the closeout run.
 * PerformConsolidation gathers the distinct addresses from the five email fields of the non-void
 * shipments. For each address it picks the non-void shipments that list it and hands them to
 * PackingSlipReporter in one call. Progress moves from 27 to 50. Any exception becomes a progress
 * message instead of being rethrown, so the caller carries on to the next stage.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Library.Reporting;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.WPF.UserControls.Models;
using EvlaVia.WPF.UserControls.Prompts;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;

namespace EvlaVia.Library.SLC
{
    class ConsolidatedEmailsManager
    {
        PackingSlipReporter packingSlipReporter = new PackingSlipReporter();

        internal void PerformConsolidation(List<SLCShipmentInformation> slcShipmentInformations, IProgress<ProgressReportModel> Progress)
        {
            bool hasError = false;
            string error = string.Empty;

            try
            {
                LogHelper.SLCLogMessage("----------------------------------- Email Consolidation has started -------------------------------------");
                Progress.Report(new ProgressReportModel { Value = 27, Message = "Email Consolidation has started." });

                // Unique, non-blank addresses in the order they are first seen; AddEmail keeps
                // duplicates out.
                List<string> emails = new List<string>();

                foreach (SLCShipmentInformation slcShipmentInformation in slcShipmentInformations.Where(p => p.IsVoidIndicator == false))
                {
                    AddEmail(emails, slcShipmentInformation.Email1);
                    AddEmail(emails, slcShipmentInformation.Email2);
                    AddEmail(emails, slcShipmentInformation.Email3);
                    AddEmail(emails, slcShipmentInformation.Email4);
                    AddEmail(emails, slcShipmentInformation.Email5);
                }

                // With no addresses nothing is sent, and the finally block still reports 50 with
                // the completed message.
                if (emails.Count < 1)
                    return;

                decimal count = 1m;
                foreach (string email in emails)
                {
                    string description = string.Format("Processing {0}/{1} SLCShipment in Email Consolidation process", count, emails.Count);
                    // Maps the position onto the 27–50 band. For item 2 of 4, 0.5 * 23 = 11.5,
                    // plus 27 gives 38.5, which Math.Round on a decimal rounds to even, giving 38.
                    // The last item always lands on 50.
                    decimal value = (count / (decimal)emails.Count) * 23;

                    value = value + 27;
                    value = Math.Round(value, 0);

                    Progress.Report(new ProgressReportModel()
                    {
                        Value = Convert.ToInt32(value),
                        Message = description
                    });

                    // A shipment with several different addresses falls into the group of each of
                    // them, so it can be reported more than once.
                    List<SLCShipmentInformation> selectedSLCShipmentInformations = slcShipmentInformations.Where(p => p.IsVoidIndicator == false && (
                        p.Email1 == email ||
                        p.Email2 == email ||
                        p.Email3 == email ||
                        p.Email4 == email ||
                        p.Email5 == email)
                    ).ToList();

                    ShipRequest shipRequest = new ShipRequest { SLCShipmentInformations = selectedSLCShipmentInformations };
                    // An exception here ends the loop, and the remaining addresses get no report.
                    packingSlipReporter.EmailAndExportPackingSlipReportsConsolidatedByEmail(email, EvlaVia.Common.Enums.TriggerEvent.EmailConsolidation, selectedSLCShipmentInformations, shipRequest, null);
                    count++;
                }
            }
            catch (Exception ex)
            {
                error = $"An error Occured while performing Email Consolidation {Environment.NewLine}{ex.Message}";
                hasError = true;
            }
            finally
            {
                if (hasError)
                {
                    Progress.Report(new ProgressReportModel { Value = 50, Message = error });
                }
                else
                {
                    Progress.Report(new ProgressReportModel { Value = 50, Message = "Email Consolidation has been completed" });
                }
            }
        }

        /// <summary>
        /// Contains compares strings exactly, so addresses that differ only in letter case count as
        /// separate recipients.
        /// </summary>
        private void AddEmail(List<string> emails, string email)
        {
            if (string.IsNullOrWhiteSpace(email))
                return;

            if (emails.Contains(email))
                return;

            emails.Add(email);
        }
    }
}
