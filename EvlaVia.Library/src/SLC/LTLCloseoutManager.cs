/*
 * Runs the freight closeout for LTL shipments as the first stage of the closeout run. LTLCloseout
 * loads end-of-day shipments from the repository using a cut-off three days before now and reports
 * progress from 3 to 20. It passes each record to PerformLTLCloseout, which acts only on LTL
 * shipments and only when the license has the FreightPOP flag set. Exceptions are caught and
 * reported as a progress message, not rethrown.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Library.EOD;
using EvlaVia.SLC.Library.Managers;
using EvlaVia.SLC.Library.Repository;
using EvlaVia.WPF.UserControls.Models;
using System;
using System.Collections.Generic;

namespace EvlaVia.Library.SLC
{
    class LTLCloseoutManager
    {
        ShipmentInformationRepository siRepository = new ShipmentInformationRepository(Config.ERP.EvlaViaCentral.IsNewSLC);

        internal void LTLCloseout(IProgress<ProgressReportModel> Progress)
        {
            bool hasError = false;
            string error = string.Empty;

            try
            {
                LogHelper.SLCLogMessage("----------------------------------- LTL Closeout has started -------------------------------------");
                Progress.Report(new ProgressReportModel { Value = 3, Message = "LTL Closeout has started." });

                int days = -3;

                // The cut-off is the current local time minus three days, with the time of day
                // kept, and is passed unchanged to GetForEndOfDay.
                DateTime endOfDay = DateTime.Now.AddDays(days);
                List<SLCShipmentInformation> eodShipmentInformationCollection =
                    siRepository.GetForEndOfDay(endOfDay);
                
                LogHelper.SLCLogMessage("Total records found for LTL Closeout : " + eodShipmentInformationCollection.Count.ToString());

                decimal count = 1m;
                foreach (SLCShipmentInformation eodShipmentInformation in eodShipmentInformationCollection)
                {                    
                    string description = string.Format("Processing {0}/{1} SLCShipment in LTL Closeout process", count, eodShipmentInformationCollection.Count);
                    // Maps the position onto the 3–20 band. For item 1 of 3, 17/3 ≈ 5.67, plus 3
                    // gives 8.67, which rounds to 9; the last item gives 20. An empty collection
                    // skips the loop, so the divisor is never zero here.
                    decimal value = (count / (decimal)eodShipmentInformationCollection.Count) * 17;

                    value = value + 3;
                    value = Math.Round(value, 0);

                    Progress.Report(new ProgressReportModel()
                    {
                        Value = Convert.ToInt32(value),
                        Message = description
                    });

                    // An exception from any record ends the loop, and the remaining records are
                    // not closed out.
                    PerformLTLCloseout(eodShipmentInformation);
                    count++;
                }
                LogHelper.SLCLogMessage("----------------------------------- LTL Closeout has ended -------------------------------------");
            }
            catch (Exception ex)
            {
                error = $"An error Occured while performing LTL Closeout {Environment.NewLine}{ex.Message}";
                hasError = true;
            }
            finally
            {
                if (hasError)
                {
                    Progress.Report(new ProgressReportModel { Value = 20, Message = error });
                }
                else
                {
                    Progress.Report(new ProgressReportModel { Value = 20, Message = "LTL Closeout has been completed" });
                }
            }
        }

        void PerformLTLCloseout(SLCShipmentInformation eodShipmentInformation)
        {
            // Shipments that are not LTL are skipped without error, and so is everything when
            // HasFreightPOP is anything other than true.
            if (!eodShipmentInformation.IsLTL || Config.License.HasFreightPOP != true)
            {
                return;
            }
            var shipRequest = new ShipRequest();
            // The request carries a single order built from the shipment's ParentOrderId and goes
            // to FreightPOPEODManager together with the shipment record.
            shipRequest.Orders.Add(new Order { OrderId = eodShipmentInformation.ParentOrderId });
            new FreightPOPEODManager().DoPerformCloseout(shipRequest, eodShipmentInformation);
        }
    }
}
