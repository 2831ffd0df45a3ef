/*
 * Writes a shipment's outcome back to Syspro, order by order, then once for the whole request.
 * ReportResults, the only public method, stores the request and result in fields that every step
 * reads. For each order the steps run in a fixed order: load the next line, report freight,
 * multi-order messages and special services, insert header and parcel comment lines, report
 * multimedia, update the order, report the invoice, optionally update line ship dates and report
 * bulk data. The comment-line methods advance ResultVariables.NextSalesOrderLine, which
 * UpdateOrder then receives.
 */
namespace EvlaVia.Syspro.Library.Results
{
    using System;
    using System.Data.Entity.Validation;

    using EvlaVia.Common.Enums;
    using EvlaVia.Configuration;
    using EvlaVia.Configuration.Entities;
    using EvlaVia.Helpers;
    using EvlaVia.Helpers.Library;
    using EvlaVia.Syspro.Library.Repository;

    /// <summary>
    /// SysproResultsReporter
    /// </summary>
    public class SysproResultsReporter : BaseSyspro
    {
        private MultimediaReporter multimediaReporter = new MultimediaReporter();

        private MultiOrderReporter multiOrderReporter = new MultiOrderReporter();

        private EdiResultsReporter ediResultsReporter = new EdiResultsReporter();

        private InvoiceNumberReporter invoiceNumberReporter = new InvoiceNumberReporter();

        private FreightChargeReporter freightChargeReporter = new FreightChargeReporter();

        private SpecialServicesReporter specialServicesReporter = new SpecialServicesReporter();

        private BulkShipmentReporter bulkShipmentReporter = new BulkShipmentReporter();

        /// <summary>
        /// Set by ReportResults before any step runs; the repositories used beside them are not
        /// declared here and come from BaseSyspro.
        /// </summary>
        private ShipResult shipResult;

        private ShipRequest shipRequest;

        public void ReportResults(ShipRequest shipRequest, ShipResult shipResult)
        {
            this.shipResult = shipResult;
            this.shipRequest = shipRequest;
            // Each handler rethrows with a bare throw, so callers see the original exception and
            // stack trace unchanged.
            try
            {
                this.DoReportResults();
            }
            catch (DbEntityValidationException)
            {
                throw;
            }
            catch (AggregateException)
            {
                throw;
            }
            catch (Exception)
            {
                throw;
            }
        }

        private void DoReportResults()
        {
            LogHelper.LogMessage("--------------------------------- Reporting Results To SYSPRO Started ------------------------", string.Empty, "DoReportResults");

            foreach (var order in this.shipRequest.Orders)
            {
                // Must run before the header and detail inserts, which number their lines from the
                // value it loads.
                this.LoadNextDetailLine(order.OrderId);

                this.freightChargeReporter.Report(order, this.shipRequest, this.shipResult, 
                    this.detailRepositoryDapper, this.salAreaRepositoryDapper, this.admUSARepositoryDapper);

                this.multiOrderReporter.InsertMultiOrderMessages(order, this.shipRequest, this.detailRepositoryDapper);
                this.specialServicesReporter.Report(order, this.shipResult, this.detailRepositoryDapper);

                this.InsertShipmentHeaderLine(order.OrderId, order.SalesOrder);
                this.InsertShipmentDetailLines(order.OrderId, order.SalesOrder);

                this.multimediaReporter.Report(this.shipRequest, this.shipResult,
                    this.masterRepositoryDapper, this.admMultimediaCtrlRepositoryDapper, this.admMultimediaRepositoryDapper, order, this.shipRequest.Carrier);

                // Runs after both comment-line methods so it receives the line number that follows
                // the last inserted line.
                this.masterRepositoryDapper.UpdateOrder(order.OrderId, ResultVariables.NextSalesOrderLine, this.shipRequest, this.shipResult);

                this.invoiceNumberReporter.Report(order);

                this.UpdateLineShipDate(order.OrderId);

                this.bulkShipmentReporter.Report(this.shipRequest, order);
            }

            // Called once after every order is processed, with the request's bulk flag.
            this.bulkShipmentReporter.UpdateNextBulkShipmentID(this.shipRequest.IsBulkShipment);

            this.ediResultsReporter.Report(this.shipRequest, this.shipResult);

            LogHelper.LogMessage("--------------------------------- Reporting Results To SYSPRO Ended ------------------------", string.Empty, "DoReportResults");
        }

        private void LoadNextDetailLine(string orderId)
        {
            LogHelper.LogMessage(string.Format("--------------- Loading NextSalesOrderLine For OrderId {0} ---------------", orderId) + Environment.NewLine, string.Empty, "LoadNextDetailLine");

            ResultVariables.NextSalesOrderLine = this.detailRepositoryDapper.GetNextSalesOrderLine(orderId);
            // NCommentFromLin keeps the first line number while the header and detail methods
            // advance NextSalesOrderLine. For example, if 5 is loaded and they write three comment
            // lines, each carries 5 and the counter ends at 8.
            ResultVariables.NCommentFromLin = ResultVariables.NextSalesOrderLine;

            LogHelper.LogMessage(string.Format("NextSalesOrderLine {0}", ResultVariables.NextSalesOrderLine), string.Empty, "LoadNextDetailLine");
        }

        private void InsertShipmentHeaderLine(string orderId, string salesOrder)
        {
            // useCadacusService holds the CanWriteHeaderAndDetailLines option and
            // canWriteHeaderAndDetailLines holds whether the packaging type is Full.
            bool useCadacusService = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.CanWriteHeaderAndDetailLines,
                canWriteHeaderAndDetailLines = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.Full.ToString();

            // Header lines are skipped only when the option is off and packaging is Full; the
            // non-short-circuit & evaluates both flags but gives the same result as &&.
            if (!useCadacusService & canWriteHeaderAndDetailLines)
            {
                LogHelper.LogMessage("---- Cadacus Service is on and WriteHeaderAndDetailLines is not checked --------", string.Empty, "InsertShipmentHeaderLine");
                LogHelper.LogMessage("---- No Header Line will be written back to Syspro --------", string.Empty, "InsertShipmentHeaderLine");
                return;
            }

            LogHelper.LogMessage("Inserting Shipment Header Line", string.Empty, "InsertShipmentHeaderLine");

            string boxesAndWeight;
            var carrier = this.shipRequest.Carrier;
            var boxQty = this.shipResult.Parcels.Count;
            // shipDate defaults to today's short date in the current culture and is replaced by
            // the result's ShipDate when that parses.
            DateTime date = DateTime.Now;
            string shipDate = date.ToShortDateString();
            var serviceName = SLLib.Trim(this.shipResult.ShipmentInformation.ServiceName);

            // Enum.Parse is case-sensitive and throws when the carrier string names no Carriers
            // member, which ends reporting for every remaining order.
            Carriers carrierType = (Carriers)Enum.Parse(typeof(Carriers), this.shipRequest.Carrier);
            if (!string.IsNullOrWhiteSpace(this.shipResult.ShipmentInformation.ShipDate) && DateTime.TryParse(this.shipResult.ShipmentInformation.ShipDate, out date))
            {
                shipDate = date.ToShortDateString();
            }

            // 15 -Pallets UPS 06 / 07 / 2018
            if (carrier.ToUpper() == "STAMPSDOTCOM")
            {
                // Only the text changes; carrierType was parsed before this, so the switch case is
                // still chosen from the original carrier string.
                carrier = "USPS";
            }

            switch (carrierType)
            {
                case Carriers.USPS:
                    // USPS puts the carrier before the service name, so 2 parcels with service
                    // Priority give "2 Parcels USPS Priority" followed by the date.
                    boxesAndWeight = string.Format("{0} {1} {4} {2} {3}", 
                        boxQty, boxQty == 1 ? "Parcel" : "Parcels", serviceName.Replace("'", "''"), shipDate, carrier.Replace("'", "''"));
                    break;
                case Carriers.FedEx:
                case Carriers.ABF:
                case Carriers.RoadRunner:
                    // FedEx, ABF and RoadRunner count pallets from NumberOfParcels instead of the
                    // parcel list, using 0 when it is absent, and take the carrier text from the
                    // result; no service name is written.
                    boxQty = 0;
                    if (this.shipResult.ShipmentInformation.NumberOfParcels.HasValue)
                    {
                        boxQty = this.shipResult.ShipmentInformation.NumberOfParcels.Value;
                    }

                    carrier = this.shipResult.ShipmentInformation.Carrier;
                    boxesAndWeight = string.Format("{0} {1} {2} {3}", boxQty, boxQty == 1 ? "Pallet" : "Pallets", carrier.Replace("'", "''"), shipDate);
                    break;
                case Carriers.UPS:
                    boxesAndWeight = string.Format("{0} {1} {2} {3} {4}", boxQty, boxQty == 1 ? "Box" : "Boxes", carrier, serviceName.Replace("'", "''"), shipDate);
                    break;
                case Carriers.YRC:
                case Carriers.TForce:
                    var servNam = serviceName.Replace("'", "''");
                    // YRC and TForce keep at most the first 21 characters of the service name,
                    // trimmed, before quotes are doubled.
                    if (serviceName.Length > 21)
                    {
                        servNam = serviceName.Substring(0, 21).Trim().Replace("'", "''");
                    }

                    boxesAndWeight = string.Format("{0} {1} {4} {2} {3}", boxQty, boxQty == 1 ? "Box" : "Boxes", servNam, shipDate, carrier.Replace("'", "''"));
                    break;
                case Carriers.Purolator_C:
                    // Purolator_C drops "_C" from the carrier and "Purolator" from the service
                    // name, so the carrier appears once, as "Purolator".
                    boxesAndWeight = string.Format("{0} {1} {2} {3} {4}", boxQty, boxQty == 1 ? "Box" : "Boxes", carrier.Replace("_C", ""), serviceName.Replace("Purolator", ""), shipDate);
                    break;
                case Carriers.AAACooper:
                    carrier = this.shipResult.ShipmentInformation.Carrier;
                    // The unit word is the result's PackagingType, with a trailing s unless the
                    // count is 1, so PackagingType Pallet with 3 parcels gives "3 Pallets".
                    boxesAndWeight = string.Format("{0} {1} {2} {3} {4}", boxQty, this.shipResult.ShipmentInformation.PackagingType + (boxQty == 1 ? "" : "s"), carrier.Replace("'", "''"), serviceName == null ? "" : serviceName.Replace("'", "''"), shipDate);
                    break;
                default:
                    carrier = this.shipResult.ShipmentInformation.Carrier;
                    boxesAndWeight = string.Format("{0} {1} {2} {3} {4}", boxQty, boxQty == 1 ? "Box" : "Boxes", carrier.Replace("'", "''"), serviceName == null ? "" : serviceName.Replace("'", "''"), shipDate);
                    break;
            }

            LogHelper.LogMessage("Inserting Shipment Header Line Comments", string.Empty, "InsertShipmentHeaderLine");

            // TextHelper.SplitIntoMultipleLines breaks the text by ResultVariables.MaxChars; each
            // piece is inserted as its own comment line with the next line number.
            var lines = TextHelper.SplitIntoMultipleLines(boxesAndWeight, ResultVariables.MaxChars);

            foreach (var line in lines)
            {
                this.detailRepositoryDapper.InsertShipmentLine(orderId, salesOrder, ResultVariables.NextSalesOrderLine,
                    ResultVariables.NCommentFromLin, line);

                LogHelper.LogMessage(string.Format("Insert Shipment Header Line OrderId: {0}, ResultVariables.NextSalesOrderLine: {1}, " +
                       "ResultVariables.NCommentFromLin: {2}, boxesAndWeight: {3}", orderId, ResultVariables.NextSalesOrderLine,
                       ResultVariables.NCommentFromLin, line), string.Empty, "InsertShipmentHeaderLine");
                ResultVariables.NextSalesOrderLine++;
            }
        }

        private void InsertShipmentDetailLines(string orderId, string salesOrder)
        {
            bool useCadacusService = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.CanWriteHeaderAndDetailLines,
                canWriteHeaderAndDetailLines = Config.ERP.OrderOptions.GeneralSetup.PackingOptions.PackagingType == PackagingOptionType.Full.ToString();

            if (!useCadacusService & canWriteHeaderAndDetailLines)
            {
                LogHelper.LogMessage("---- Cadacus Service is on and WriteHeaderAndDetailLines is not checked --------", string.Empty, "InsertShipmentDetailLines");
                LogHelper.LogMessage("---- No Detail Line will be written back to Syspro --------", string.Empty, "InsertShipmentDetailLines");
                return;
            }

            LogHelper.LogMessage(string.Format("-------- Insert Shipment Detail Lines Started For OrderId {0} ----------", orderId) + Environment.NewLine, string.Empty, "InsertShipmentDetailLines");

            // Once set it stays set, and the loop stops after the current parcel's lines, so
            // freight and AAACooper shipments write one parcel's entry.
            bool trackingNumberOnly = false;
            string boxesAndWeight = string.Empty;
            string boxesAndWeightTemp = string.Empty;
            string weightUOM = this.shipResult.ShipmentInformation.ShipmentWeightUom;
            bool trackingPrefix = Config.ERP.Syspro.OrderOptions.GeneralSetup.PackingOptions.IsTrackingPrefix;

            foreach (var parcel in this.shipResult.Parcels)
            {
                // Default text is the parcel's own weight; for example tracking T1 and weight 12.5
                // with unit LB give "Trk#: T1 -- 12.5 LB".
                boxesAndWeight = string.Format(" -- {0} {1}", parcel.ParActualWeight, weightUOM);
                // The tracking-prefix option wins over the freight branch: the line is "PRO" plus
                // the tracking number with no weight, and every parcel is still written unless the
                // carrier is AAACooper.
                if (trackingPrefix)
                {
                    boxesAndWeightTemp = "PRO " + parcel.TrackingNumber;
                    boxesAndWeight = string.Empty;
                }
                else if (this.shipRequest.ShipmentInformation.IsFreight)
                {
                    // Freight
                    boxesAndWeight = string.Format(" -- {0} {1}", this.shipResult.ShipmentInformation.ShipActualWeight, weightUOM);
                    // Freight uses the total shipment weight rather than the parcel's and falls
                    // back to the BOL number when the parcel has no tracking number.
                    boxesAndWeightTemp = string.IsNullOrWhiteSpace(parcel.TrackingNumber) ? "BOL#: " + parcel.BOL : "PRO " + parcel.TrackingNumber;
                    trackingNumberOnly = true;
                }
                else
                {
                    boxesAndWeightTemp = "Trk#: " + parcel.TrackingNumber;
                }

                if (this.shipRequest.Carrier == Carriers.AAACooper.ToString())
                {
                    trackingNumberOnly = true;
                }

                // Hiding weight clears the weight part after every branch, leaving only the
                // tracking or BOL text.
                if (Config.ERP.Syspro.OrderOptions.GeneralSetup.OrderTypes.IsHideWeight)
                {
                    boxesAndWeight = string.Empty;
                }

                var lines = TextHelper.SplitIntoMultipleLines(boxesAndWeightTemp + boxesAndWeight, ResultVariables.MaxChars);

                foreach (var line in lines)
                {
                    this.detailRepositoryDapper.InsertShipmentLine(orderId, salesOrder, ResultVariables.NextSalesOrderLine,
                        ResultVariables.NCommentFromLin, line);

                    LogHelper.LogMessage(string.Format("Insert Shipment Detail Line OrderId: {0}, ResultVariables.NextSalesOrderLine: {1}, " +
                        "ResultVariables.NCommentFromLin: {2}, boxesAndWeight: {3}", orderId, ResultVariables.NextSalesOrderLine,
                        ResultVariables.NCommentFromLin, line), string.Empty, "InsertShipmentDetailLines");
                    ResultVariables.NextSalesOrderLine++;
                }

                if (trackingNumberOnly)
                {
                    break;
                }
            }

            LogHelper.LogMessage(string.Format("-------- Insert Shipment Detail Lines Ended For OrderId {0} ----------", orderId) + Environment.NewLine, string.Empty, "InsertShipmentDetailLines");
        }

        private void UpdateLineShipDate(string orderId)
        {
            // Line ship dates in SorDetail are updated only when this delivery-note option is on.
            if (Config.ERP.Syspro.OrderOptions.OrderProcessing.DeliveryNotes.IsUpdateMLineShipDateInSorDetail)
            {
                this.detailRepositoryDapper.UpdateLineShipDate(orderId);
            }
        }
    }
}
