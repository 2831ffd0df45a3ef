/*
 * Reports a shipment's results to the ERP named in the license. It returns early if result
 * reporting is turned off or if the request was composed by formula. Otherwise it matches the
 * licensed ERP name against enum values and runs that ERP's results reporter. Three reporters run
 * through Task.Run, and the caller blocks until they finish. The request's status becomes
 * Processed after whichever branch runs, even when no name matches; only the two early returns
 * leave the status unchanged.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Syteline.Library.API.Results;
using Brironix9Results = EvlaVia.Brironix.Library.Results;
using Generic = EvlaVia.Library.Generic;
using EvlaVia.Prinetra.Library.Results;
using P21CloudResults = EvlaVia.Prinetra.Library.API.Results;
using EvlaVia.Syteline.Library.Results;
using EvlaVia.Acclaim.Library.Results;
using EvlaVia.Syspro.Library.Results;
using System.Threading.Tasks;
using System.Windows.Threading;
using SytelineCloudResults = EvlaVia.Syteline.Library.API.Results;

using EvlaVia.Common.Enums;
using static EvlaVia.Common.Enums.Carriers;

namespace EvlaVia.Library.Results
{
    internal class ERPResultsReporter
    {
        internal void ReportResultsToERP(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher)
        {
            // With reporting turned off the request is not marked Processed, because the method
            // returns before the status is set.
            if (Config.ERP.OrderOptions.GeneralSetup.IsTurnOFFResultReporter)
            {
                return;
            }
            if (shipRequest.IsComposedByFormula)
            {
                return;
            }
            // Some branches compare against the enum member name through ToString and others
            // against its description through GetEnumDescription, so the licensed string must
            // match whichever form its branch uses.
            if (Config.License.ERPName == ERPName.SYSPRO.ToString())
            {
                var sysproResultsReporter = new SysproResultsReporter();
                sysproResultsReporter.ReportResults(shipRequest, shipResult);
            }
            else if (Config.License.ERPName == ERPName.Prinetra.GetEnumDescription())
            {
                var p21ResultsReporter = new PrinetraResultsReporter();
                // Task.Run puts the call on a thread-pool thread, and GetAwaiter().GetResult()
                // blocks this thread until it ends and rethrows any exception unwrapped rather
                // than as an AggregateException.
                Task.Run(() => p21ResultsReporter.ReportResults(shipRequest, shipResult)).GetAwaiter().GetResult();
            }
            else if (Config.License.ERPName == ERPName.P21Cloud.GetEnumDescription())
            {
                var p21CloudResultsReporter = new P21CloudResults.P21CloudResultsReporter();
                Task.Run(() => p21CloudResultsReporter.ReportResults(shipRequest, shipResult)).GetAwaiter().GetResult();
            }
            else if (Config.License.ERPName == ERPName.Syteline.ToString())
            {
                var sytelineResultsReporter = new SytelineResultsReporter();
                sytelineResultsReporter.ReportResults(shipRequest, shipResult);
            }
            else if (Config.License.ERPName == ERPName.SytelineCloud.GetEnumDescription())
            {
                var sytelineCloudResultsReporter = new SytelineCloudResultsReporter();
                Task.Run(() => sytelineCloudResultsReporter.ReportResults(shipRequest, shipResult)).GetAwaiter().GetResult();
            }
            else if (Config.License.ERPName == ERPName.Acclaim.ToString())
            {
                ReportAcclaimResults(shipRequest, shipResult, dispatcher);
            }
            else if (Config.License.ERPName == ERPName.BrironixE9.GetEnumDescription())
            {
                // The license's integration mode chooses the web-service reporter; any other mode
                // value falls through to the other reporter. Both receive the dispatcher.
                if (Config.License.IntegrationMode == BrironixIntegrationMode.WebService.ToString())
                {
                    var brironixResultsReporter = new Brironix9Results.BrironixWebServiceResultsReporter();
                    brironixResultsReporter.ReportResults(shipRequest, shipResult, dispatcher);

                }
                else
                {
                    var brironixResultsReporter = new Brironix9Results.BrironixResultsReporter();
                    brironixResultsReporter.ReportResults(shipRequest, shipResult, dispatcher);
                }
            }

            else if (Config.License.ERPName == ERPName.Generic.GetEnumDescription())
            {
                var genericResultsReporter = new Generic.GenericResultsReporter();
                genericResultsReporter.ReportResults(shipRequest, shipResult);
            }

            // This line is reached after any branch and also when the ERP name matches none of
            // them, so an unmatched name still marks the request Processed.
            shipRequest.Status = ShipmentStatus.Processed.ToString();
        }

        // Apart from ReportResultsToERP, so that the Acclaim reporter's WPF wait window loads only where Acclaim is the ERP.
        private static void ReportAcclaimResults(ShipRequest shipRequest, ShipResult shipResult, Dispatcher dispatcher)
        {
            var acclaimResultsReporter = new AcclaimResultsReporter();
            acclaimResultsReporter.ReportResults(shipRequest, shipResult, dispatcher);
        }
    }
}
