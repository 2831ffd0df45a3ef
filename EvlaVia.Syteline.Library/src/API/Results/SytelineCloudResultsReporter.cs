/*
 * Reports the outcome of a shipment back to Syteline Cloud by running reporters chosen from the
 * configured Syteline mode and order-processing flags. ReportResults stores the request and result
 * in fields, and DoReportResults then reads them, so calls on one instance must not overlap.
 * Freight is reported in CO, PickPackShip, TRO and BinTransfer modes and shipment results only in
 * CO mode. Then each order in the request may get pick-pack-ship results, object notes and
 * data-collection records. Any exception is logged and rethrown, so it surfaces through the task
 * ReportResults returns.
 */
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using System;
using System.Threading.Tasks;

namespace EvlaVia.Syteline.Library.API.Results
{
    public class SytelineCloudResultsReporter : BaseSytelineCloud
    {
        /// <summary>
        /// Every reporter is created together with this instance and reused across calls.
        /// </summary>
        FreightChargeReporter freightChargeReporter = new FreightChargeReporter();
        ShipmentResultsReporter shipmentResultsReporter = new ShipmentResultsReporter();
        ObjectNotesResultsReporter objectNotesResultsReporter = new ObjectNotesResultsReporter();
        PickPackShipResultsReporter pickPackShipResultsReporter = new PickPackShipResultsReporter();
        DccoResultReporter dccoResultReporter = new DccoResultReporter();
        DctransResultReporter dctransResultReporter = new DctransResultReporter();
        PackingResultsReporter packingResultsReporter = new PackingResultsReporter();
        /// <summary>
        /// Set by each ReportResults call before the reporters run; a later call overwrites them.
        /// </summary>
        private ShipResult shipResult;
        private ShipRequest shipRequest;

        public async Task ReportResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            await DoReportResults();
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task, so awaiting it in
        /// ReportResults adds no asynchrony.
        /// </summary>
        private Task DoReportResults()
        {
            try
            {
                LogHelper.LogMessage("--------------------------------- Reporting Results to Syteline Cloud started ------------------------", "", "DoReportResults");

                // Read once before the loop, so every order in this call sees the same
                // data-collection setting.
                var isInsertDataCollection = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.isInsertDataCollection;

                if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO
                  || Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip
                  || Config.ERP.Syteline.Mode == SytelineConfigMode.TRO
                  || Config.ERP.Syteline.Mode == SytelineConfigMode.BinTransfer
                  )
                {
                    // orderRepository is inherited from BaseSytelineCloud; freight is reported
                    // once per request, not once per order.
                    freightChargeReporter.Report(shipRequest, shipResult, orderRepository);
                }

                if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO)
                {
                    shipmentResultsReporter.Report(shipRequest, shipResult);
                }

                // The per-order steps run in sequence for each entry in shipRequest.Orders; an
                // empty list skips them all, and a null list throws into the catch below.
                foreach (var order in shipRequest.Orders)
                {
                    if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip)
                    {
                        pickPackShipResultsReporter.Report(order, shipRequest, shipResult);
                    }

                    //Notes
                    if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertShipmentDetailsAsOrderNotes)
                    {
                        objectNotesResultsReporter.Report(order, shipRequest, shipResult);
                    }

                    //Dccos & DcTrans
                    if (isInsertDataCollection)
                    {
                        // Data-collection records go to the Dcco reporter in CO or PickPackShip
                        // mode and to the Dctrans reporter in TRO mode; BinTransfer and every
                        // other mode send none even when the flag is on.
                        if (Config.ERP.Syteline.Mode == SytelineConfigMode.CO 
                            || Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip)
                        {
                            dccoResultReporter.Report(order, shipResult);
                        }
                        else if(Config.ERP.Syteline.Mode == SytelineConfigMode.TRO)
                        {
                            dctransResultReporter.Report(order, shipResult);
                        }
                    }
                }

                if (Config.ERP.Syteline.Mode == SytelineConfigMode.PickPackShip
                    && Config.ERP.Syteline.PickPackShip == SytelinePickPackShip.Pick)
                {
                    decimal totalOrderWeight = 0;
                    var packages = 0;
                    if (packages > 0)
                    {
                        packingResultsReporter.Report(shipRequest, shipResult, totalOrderWeight);
                    }
                }

                LogHelper.LogMessage("--------------------------------- Reporting Results to Syteline Cloud ended ------------------------", "", "DoReportResults");
            }
            catch (Exception ex)
            {
                // The full exception is logged, then the bare throw rethrows it with its original
                // stack.
                LogHelper.LogMessage(ex.ToString(), "", "DoReportResults");
                throw;
            }

            return Task.CompletedTask;
        }
    }
}
