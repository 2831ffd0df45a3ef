/*
 * Ships USPS orders by driving the desktop postage application through screen automation and then
 * collecting the results from a repository. ShipToCarrier checks the configured window title,
 * hands the order's TwiddlerId to the screen simulator, and returns false, since nothing is
 * confirmed at that point. Later, ShipComplete calls ReportResults. ReportResults fetches results
 * from the repository with the cancel event, fills any blanks from the request, reports the
 * result, and sets shipped to true. IsNextParcelProcessed asks the same repository whether the
 * next parcel is done.
 */
using System;
using System.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.StampsDotCom;
using System.Windows.Threading;
using EvlaVia.Library.Shippers.USPS;

namespace EvlaVia.Library.Shippers.StampsDotCom
{
    public class StampsDotComShipper : UspsShipper
    {
        #region Private Component

        private readonly StampsScreenSimulator simulator;
        private UspsShipResultRepository uspsShipResultRepository = new UspsShipResultRepository();
        private string stampsWindowTitle = Config.Carrier.USPS.SpecialService.General.StampsWindowTitle;

        #endregion


        #region Constructor

        /// <summary>
        /// The base class receives a null dispatcher, and the dispatcher field is assigned right
        /// after. The simulator uses FlaUI only when the configured automation API is exactly
        /// "FLAUI".
        /// </summary>
        public StampsDotComShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, null)
        {
            this.dispatcher = dispatcher;
            simulator = new StampsScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI", stampsWindowTitle);
        }


        #endregion


        #region Base Override Methods

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            #region setup
            // The title is checked at ship time and copied onto the simulator, so the simulator
            // looks for the configured window.
            if (string.IsNullOrWhiteSpace(stampsWindowTitle))
                throw new Exception("Stamps window title cannot be blank, please set its value in config manager.");

            simulator.WindowTitle = stampsWindowTitle;

            #endregion

            simulator.BeginSendOrder(shipRequest.ShipmentInformation.TwiddlerId);

            // ShipToCarrier always returns false. shipped becomes true only in ReportResults,
            // after a result is found and reported.
            shipped = false;
            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            // If no result is returned, the outcome is only logged, and shipped keeps its previous
            // value.
            dx = uspsShipResultRepository.GetResults(cancelShipment);
            if (dx == null)
            {
                LogHelper.LogMessage("Ship Results are not found.", "", "ReportResults");
            }
            else
            {
                CopyShipRequestFieldsIntoShipResult();

                dx.ShipmentInformation.ParentOrderId = shipRequest.ParentOrder.OrderId;
                dx.ShipmentInformation.Carrier = shipRequest.Carrier;

                // The service code and packaging type come from the request only when the fetched
                // result leaves them blank.
                if (string.IsNullOrWhiteSpace(dx.ShipmentInformation.ServiceCode))
                    dx.ShipmentInformation.ServiceCode = shipRequest.ShipmentInformation.ServiceCode;

                if (string.IsNullOrWhiteSpace(dx.ShipmentInformation.PackagingType))
                    dx.ShipmentInformation.PackagingType = shipRequest.ShipmentInformation.PackagingType;

                dx.ShipmentInformation.ServiceName = shipRequest.CarrierService.ServiceName;
                dx.ShipmentInformation.ShipmentWeightUom = "lbs";

                // The mail date is normalized to MM/dd/yyyy. When it is empty or unparseable,
                // today's date is used.
                if (string.IsNullOrWhiteSpace(dx.ShipmentInformation.ShipDate))
                    dx.ShipmentInformation.ShipDate = DateTime.Now.ToString("MM/dd/yyyy");
                else
                {
                    if (DateTime.TryParse(dx.ShipmentInformation.ShipDate, out DateTime shipDate))
                        dx.ShipmentInformation.ShipDate = shipDate.ToString("MM/dd/yyyy");
                    else
                        dx.ShipmentInformation.ShipDate = DateTime.Now.ToString("MM/dd/yyyy");
                }


                dx.ShipmentInformation.FreightPayTerms = "Sender";
                // Ship To
                dx.ShipTo = shipRequest.ShipTo;

                resultsReporter.ReportResults(shipRequest, dx, null);
                LogHelper.LogMessage("Mail Date: " + dx.ShipmentInformation.ShipDate, "", "ReportResults");
                LogHelper.LogMessage("Successful Shipment : Results have been successfully reported to ERP.", "", "ReportResults");

                // shipped is set only after the reporter call returns, so an exception in
                // reporting leaves it unchanged.
                shipped = true;

            }
        }


        /// <summary>
        /// Completion depends entirely on ReportResults finding a result. The returned flag is the
        /// one ReportResults just set.
        /// </summary>
        public override bool ShipComplete(AutoResetEvent cancelShipment)
        {
            ReportResults(cancelShipment);
            return shipped;
        }


        public override bool IsNextParcelProcessed(int NumberOfParcels, AutoResetEvent cancelShipment)
        {
            return uspsShipResultRepository.NextParcelProcessed(NumberOfParcels, cancelShipment);
        }
        #endregion
    }

}
