/*
 * Ships a request by writing it to a configured file through FedExEUWriter, then collecting the
 * results and reporting them. ShipToCarrier runs these two steps in order and returns the
 * inherited shipped flag. Only ReportResults sets that flag, after a result was found and handed
 * to the results reporter.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.FedEx_EU
{
    public class FedExEUShipper : Shipper
    {
        private readonly CarrierServicesRepository carrierServiceRepository = new CarrierServicesRepository();

        /// <summary>
        /// The request goes to the base constructor, and the dispatcher is kept in a field
        /// inherited from the base class.
        /// </summary>
        public FedExEUShipper(ShipRequest shipRequest, Dispatcher dispatcher)
        : base(shipRequest) => this.dispatcher = dispatcher;

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            LogHelper.TimeLogMessage("FedEx Alt File Creation start at " + DateTime.Now);
            // The same path is used for every shipment, and the writer opens it with
            // FileMode.Create, so each run replaces the previous file.
            var path = Config.Carrier.FedEx.GeneralSetup.AdditionalReferences.FilePathIN;
            FedExEUWriter fedExEUWriter = new FedExEUWriter();
            fedExEUWriter.Process(shipRequest, path);
            LogHelper.TimeLogMessage("FedEx Alt File Creation end at " + DateTime.Now);
            LogHelper.TimeLogMessage("-----------------------------------------------------------------------------------");
            // Reporting runs only after the file has been written, and the cancel event is passed
            // on to the result lookup.
            ReportResults(cancelShipment);
            LogHelper.LogMessage("Shipment has been ended.", "", "ShipToCarrier");
            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            // A null result ends reporting early and leaves shipped unchanged, so ShipToCarrier
            // returns whatever value the flag already held.
            ShipResult shipResult = shipResultRepository.GetResults(cancelShipment);
            if (shipResult == null)
            {
                LogHelper.LogMessage("Ship Results are not found.", "", "ReportResults");
                return;
            }
            // The parcel count comes from the returned parcels, not from the request. With three
            // returned parcels, NumberOfParcels becomes 3 and the first parcel's tracking number
            // becomes the master.
            shipResult.ShipmentInformation.NumberOfParcels = shipResult.Parcels.Count;
            shipResult.ShipmentInformation.Carrier = shipRequest.Carrier;
            // This check guards First(), which throws on an empty sequence. With no parcels, the
            // master tracking number is left unset.
            if (shipResult.Parcels.Count > 0)
            {
                shipResult.ShipmentInformation.MasterTrackingNumber = shipResult.Parcels.First().TrackingNumber;
            }
            resultsReporter.ReportResults(shipRequest, shipResult);
            LogHelper.LogMessage("Successful Shipment : Results have been successfully reported to ERP.", "", "ReportResults");

            shipped = true;
        }
    }

}
