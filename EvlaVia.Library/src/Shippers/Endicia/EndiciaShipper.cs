using System;
using System.Threading;
using System.Windows.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Repository;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Carriers.Endicia;
using EvlaVia.Library.Shippers.USPS;

namespace EvlaVia.Library.Shippers.Endicia
{
    /// <summary>
    /// USPS through the Endicia desktop program, reached by its window title; its results come back
    /// through the USPS result store, as for the stamps program.
    /// </summary>
    public class EndiciaShipper : UspsShipper
    {
        private readonly EndiciaScreenSimulator simulator;
        private readonly UspsShipResultRepository uspsShipResultRepository = new UspsShipResultRepository();
        private readonly string endiciaWindowTitle = Config.Carrier.USPS.SpecialService.General.EndiciaWindowTitle;

        public EndiciaShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, null)
        {
            this.dispatcher = dispatcher;
            simulator = new EndiciaScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI, endiciaWindowTitle);
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            if (string.IsNullOrWhiteSpace(endiciaWindowTitle))
                throw new Exception("Endicia window title cannot be blank, please set its value in config manager.");

            simulator.BeginSendOrder(shipRequest.ShipmentInformation.TwiddlerId);
            shipped = false;
            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = uspsShipResultRepository.GetResults(cancelShipment);
            if (dx == null)
            {
                LogHelper.LogMessage("Ship Results are not found.", "", "ReportResults");
                return;
            }

            CopyShipRequestFieldsIntoShipResult();
            dx.ShipmentInformation.ParentOrderId = shipRequest.ParentOrder.OrderId;
            dx.ShipmentInformation.Carrier = shipRequest.Carrier;
            if (string.IsNullOrWhiteSpace(dx.ShipmentInformation.ServiceCode))
                dx.ShipmentInformation.ServiceCode = shipRequest.ShipmentInformation.ServiceCode;
            dx.ShipmentInformation.ServiceName = shipRequest.CarrierService.ServiceName;
            if (!DateTime.TryParse(dx.ShipmentInformation.ShipDate, out DateTime shipDate))
                shipDate = DateTime.Now;
            dx.ShipmentInformation.ShipDate = shipDate.ToString("MM/dd/yyyy");
            dx.ShipmentInformation.FreightPayTerms = "Sender";
            dx.ShipTo = shipRequest.ShipTo;

            resultsReporter.ReportResults(shipRequest, dx, null);
            shipped = true;
        }

        public override bool ShipComplete(AutoResetEvent cancelShipment)
        {
            ReportResults(cancelShipment);
            return shipped;
        }

        public override bool IsNextParcelProcessed(int NumberOfParcels, AutoResetEvent cancelShipment)
        {
            return uspsShipResultRepository.NextParcelProcessed(NumberOfParcels, cancelShipment);
        }
    }
}
