/*
 * Drives the write-back of a shipping result to Syteline, order by order. ReportResults stores the
 * request and result in fields, and the configured integration mode then decides which reporters
 * run for each order. Freight charges run in four modes; shipment, BOL and EDI BOL records run
 * only in full integration; pick-pack-ship results run only in backend-service-only mode; and
 * shipment notes run when that option is on. Bulk-shipment reporting runs for every order, and the
 * next bulk shipment id is updated once after the loop. Errors are logged and rethrown, which
 * stops the remaining orders.
 */
using EvlaVia.Common;
using EvlaVia.Common.Enums;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using EvlaVia.Syteline.Library.Helpers;
using EvlaVia.Syteline.Library.Models;
using EvlaVia.Syteline.Library.Repository;
using System;

namespace EvlaVia.Syteline.Library.Results
{
    public class SytelineResultsReporter : BaseSyteline
    {
        private ShipResult shipResult;
        private ShipRequest shipRequest;
        private FreightChargeReporter freightChargeReporter = new FreightChargeReporter();
        private ShipmentResultsReporter shipmentResultsReporter = new ShipmentResultsReporter();
        private ObjectNotesResultsReporter objectNotesResultsReporter = new ObjectNotesResultsReporter();
        private BolResultsReporter bolResultsReporter = new BolResultsReporter();
        private EdiResultsReporter ediResultsReporter = new EdiResultsReporter();
        private API.Results.PickPackShipResultsReporter pickPackShipResultsReporter = new API.Results.PickPackShipResultsReporter();
        private BulkShipmentReporter bulkShipmentReporter = new BulkShipmentReporter();
        #region ReportResults
        public void ReportResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            try
            {
                DoReportResults();
            }
            catch (Exception ex) { throw ex; }
        }
        private void DoReportResults()
        {
            try
            {
                LogHelper.LogMessage("--------------------------------- Reporting Results to Syteline started ------------------------");

                // Read once for all orders and passed to the shipment reporter, where it becomes
                // the bol_printed flag.
                Boolean bolInsertBol = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertBolData;

                foreach (Order order in shipRequest.Orders)
                {
                    if (Config.ERP.Syteline.Mode == SytelineConfigMode.FullIntegration || Config.ERP.Syteline.Mode == SytelineConfigMode.BackendServiceAndFreightOnly
                        || Config.ERP.Syteline.Mode == SytelineConfigMode.BackendServiceAndPickPackShipOnly
                        || Config.ERP.Syteline.Mode == SytelineConfigMode.BackendServiceOnly)
                    {
                        // orderRepositoryDapper is inherited from BaseSyteline.
                        freightChargeReporter.Report(order, shipRequest, shipResult, orderRepositoryDapper);
                    }

                    // The shipment reporter catches its own errors, so a failed shipment insert
                    // still lets the BOL and EDI BOL step run.
                    if (Config.ERP.Syteline.Mode == SytelineConfigMode.FullIntegration)
                    {
                        //2. Insert SHIPMENT and CO_SHIP information
                        shipmentResultsReporter.Report(order, shipRequest, shipResult, bolInsertBol);

                        //3. Insert BOL and EDI BOL information
                        InsertBolAndEdiBol(order);
                    }

                    if (Config.ERP.Syteline.Mode == SytelineConfigMode.BackendServiceOnly)
                    {
                        pickPackShipResultsReporter.Report(order, shipRequest, shipResult);
                    }

                    if (Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertShipmentDetailsAsOrderNotes)
                    {
                        //5. Insert SpecificNotes and ObjectNotes information
                        objectNotesResultsReporter.Report(order, shipRequest, shipResult);
                    }

                    // Runs once per order, whatever the mode.
                    bulkShipmentReporter.Report(shipRequest, order);
                }

                // Called once after all orders, passing the request's bulk-shipment flag.
                bulkShipmentReporter.UpdateNextBulkShipmentID(shipRequest.IsBulkShipment);

                LogHelper.LogMessage("--------------------------------- Reporting Results to Syteline ended ------------------------");
            }
            catch (Exception ex)
            {
                LogHelper.LogMessage(ex.ToString());
                throw;
            }
        }
        #endregion

        #region InsertBolAndEdiBol
        private void InsertBolAndEdiBol(Order order)
        {
            Boolean bolInsertBol = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertBolData;
            Boolean bolInsertEdiBol = Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.IsInsertEdiBolRecords;
            Boolean bolInsertEdiBolTrue = false;
            // The EDI condition formula is evaluated once per order, and only when EDI BOL
            // insertion is enabled; otherwise the flag stays false.
            if (bolInsertEdiBol)
            {
                bolInsertEdiBolTrue = FormulaHelper.GetBooleanResult(Config.ERP.Syteline.OrderOptions.OrderProcessing.ParcelAndLoadData.EdiOrderIf, shipRequest, shipResult);
            }
            String strCarrier = shipRequest.Carrier;
            for (int i = 0; i < shipResult.Parcels.Count; i++)
            {
                // Each parcel gets its own BOL number from the carrier, and the BOL and EDI BOL
                // rows for that parcel share it along with the parcel index i. For example, three
                // parcels with both options on and the formula true give three BOL numbers, three
                // BOL rows and three EDI BOL rows.
                String bolNum = SytelineHelper.GetBolNumber(strCarrier);

                if (bolInsertBol)
                    bolResultsReporter.Report(order, shipRequest, shipResult, bolNum, i);

                // Both flags must hold. Because the formula result is only computed when EDI
                // insertion is on, this test comes down to the formula result.
                if (bolInsertEdiBolTrue & bolInsertEdiBol)
                    ediResultsReporter.Report(order, shipRequest, shipResult, bolNum, i);
            }
        }
        #endregion
    }
}
