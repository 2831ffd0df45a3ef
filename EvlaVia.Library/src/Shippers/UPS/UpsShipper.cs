/*
 * Sends a UPS order through a screen-automation helper and then turns the stored ship results into
 * a reported shipment. ShipToCarrier starts the send, then calls ReportResults, which reads the
 * results and sets the inherited shipped flag that ShipToCarrier returns. State is shared through
 * base-class fields: the request, the results object dx, the dispatcher, the result repository and
 * the results reporter. Freight results are patched, and the ship date is reformatted, before
 * reporting. Reporting and closing the import box run in order for packing-program shipments and
 * in parallel otherwise.
 */
#region

using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Carriers.UPS;
using UpsScreenTwiddler = EvlaVia.Helpers.UPS.UpsScreenTwiddler;

#endregion

namespace EvlaVia.Library.Shippers.UPS
{
    public class UpsShipper : Shipper
    {
        private readonly UpsScreenTwiddler twiddler;
        private readonly Window workstationWindow;

        /// <summary>
        /// The dispatcher goes to an inherited field so the results reporter can use it later, and
        /// each shipper gets its own twiddler instance.
        /// </summary>
        public UpsShipper(ShipRequest shipRequest, Dispatcher dispatcher, Window workstationWindow) :
            base(shipRequest)
        {
            this.dispatcher = dispatcher;
            this.workstationWindow = workstationWindow;
            twiddler = new UpsScreenTwiddler();
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            LogHelper.TimeLogMessage("UPS Twiddler start at " + DateTime.Now);
            twiddler.BeginSendOrder(shipRequest.ShipmentInformation.TwiddlerId);
            LogHelper.TimeLogMessage("UPS Twiddler end at " + DateTime.Now);
            // Reporting starts only after BeginSendOrder returns, and an exception from reporting
            // is not caught here, so it reaches the caller instead of a return value.
            ReportResults(cancelShipment);
            LogHelper.LogMessage("Shipment has been ended.", "", "ShipToCarrier");
            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            // A null result means nothing was found for this shipment, and in that case the
            // shipped flag is left as it was.
            dx = shipResultRepository.GetResults(cancelShipment);
            if (dx == null)
            {
                LogHelper.LogMessage("Ship Results are not found.", "", "ReportResults");
            }
            else
            {
                // update results objects
                if (shipRequest.ShipmentInformation.IsFreight)
                {
                    // for freight ship service, ship results will be always retrieved by using 1 paperless option,
                    // so the parcels count is 0 that is wrong when reporting results
                    if (dx.Parcels.Count < 1)
                    {
                        // The single synthetic pallet parcel takes its BOL, weight, tracking
                        // number and charges from the shipment-level totals.
                        var parcel = new Parcel();
                        parcel.BOL = dx.ShipmentInformation.BOL;
                        parcel.ParActualWeight = dx.ShipmentInformation.ShipActualWeight;
                        parcel.TrackingNumber = dx.ShipmentInformation.MasterTrackingNumber;
                        parcel.ParPublishedCharge = dx.ShipmentInformation.ErpFreightCharge;
                        parcel.ParNegRatesCharge = dx.ShipmentInformation.ShipmentNegotiatedCharge;
                        parcel.ParType = "Pallet";

                        dx.Parcels.Add(parcel);
                    }
                }

                CopyShipRequestFieldsIntoShipResult();

                // parsing the date to return it formatted to user default locale
                var shipDT = new DateTime();
                // An eight-digit year-month-day string becomes the current culture's short date,
                // and any other text, including empty, is left unchanged.
                if (DateTime.TryParseExact(dx.ShipmentInformation.ShipDate, "yyyyMMdd",
                        CultureInfo.InvariantCulture,
                        DateTimeStyles.None, out shipDT))
                {
                    dx.ShipmentInformation.ShipDate = shipDT.ToShortDateString();
                }

                // closing imported box
                var simulator = new UpsScreenSimulator();
                // The close task is started at once, so it runs alongside the reporting started
                // below, and it stays null for packing-program shipments.
                var closeImportBoxTask = shipRequest.IsPackingProgramShipment
                    ? null
                    : Task.Factory.StartNew(() => simulator.CloseImportBox());

                try
                {
                    if (shipRequest.IsPackingProgramShipment)
                    {
                        // Report Results to Database if packing program, this requires the data on the destination udt, so we cannot run in parallel
                        resultsReporter.ReportResults(shipRequest, dx, dispatcher);
                        simulator.CloseImportBox();
                    }
                    else // for normal shipments we are reporting results and closing the import box in parallel for faster throughput
                    {
                        var reportingResultsTask = Task.Factory.StartNew(() =>
                            resultsReporter.ReportResults(shipRequest, dx, dispatcher)
                        );

                        // Wait rethrows a failure from either task, wrapped in an
                        // AggregateException, which the catch below logs.
                        var allShipmentPostProcessingTask = Task.WhenAll(closeImportBoxTask, reportingResultsTask);
                        allShipmentPostProcessingTask.Wait();
                    }

                    LogHelper.LogMessage(
                        "Successful Shipment : Results have been successfully reported to ERP.", "", "ReportResults");
                    shipped = true;
                }
                catch (Exception e)
                {
                    LogHelper.LogMessage(e.ToString(), "", "ReportResults");
                    // The flag is cleared before rethrowing, so shipped is false even though the
                    // exception propagates.
                    shipped = false;
                    throw;
                }
            }
        }
    }
}
