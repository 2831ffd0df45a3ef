/*
 * Writes shipment results back to the generic ERP by running a configured formula over the request
 * and result; with no formula it only logs and returns.
 */
using EvlaVia.Configuration.Entities;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using System;

namespace EvlaVia.Library.Generic
{
    public class GenericResultsReporter
    {
        public void ReportResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            var writeBackFormula = EvlaVia.Configuration.Config.ERP.Generic.WriteBackFormula;
            if (string.IsNullOrWhiteSpace(writeBackFormula))
            {
                LogHelper.LogMessage("Generic ERP: no write-back formula configured (Config.ERP.Generic.WriteBackFormula).", "",
                    "ReportResults");
                return;
            }

            try
            {
                FormulaHelper.GetDynamicResult(writeBackFormula, shipRequest, shipResult);
            }
            catch (Exception e)
            {
                LogHelper.LogMessage($"Generic ERP: write-back formula failed: {e}", "", "ReportResults");
                // Unlike the order loader, a failing write-back is logged and rethrown, so the
                // caller sees the failure.
                throw;
            }
        }
    }
}
