using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.Common.Models.FreightPop;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Library.EOD;

namespace EvlaVia.Library.Shippers.FreightPop.FreightPopLTL
{
    /// <summary>
    /// FreightPOP LTL: the writer imports the order into FreightPOP; the shipment is reported when
    /// FreightPOP accepts it, and the FreightPOP close-out reads its booking back at end of day.
    /// </summary>
    public class FreightPopLTLShipper : Shipper
    {
        private readonly Window workstationWindow;

        public FreightPopLTLShipper(ShipRequest shipRequest, Dispatcher dispatcher, Window workstationWindow) : base(shipRequest, dispatcher)
        {
            this.dispatcher = dispatcher;
            this.workstationWindow = workstationWindow;
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            string token = FreightPOPEODManager.GetAccessToken();
            if (string.IsNullOrWhiteSpace(token))
            {
                shipRequest.ErrorMessage = "FreightPOP: no access token; check the FreightPOP user name and password.";
                LogHelper.LogMessage(shipRequest.ErrorMessage, "", "ShipToCarrier");
                return false;
            }

            ShipmentResponse response = new FreightPopLTLWriter().CreateShipment(shipRequest, token);
            if (response == null || response.Code != 200)
            {
                shipRequest.ErrorMessage = "FreightPOP: " + (response?.Message ?? "the order was not imported");
                LogHelper.LogMessage(shipRequest.ErrorMessage, "", "ShipToCarrier");
                return false;
            }

            ReportResults(cancelShipment);
            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = new ShipResult
            {
                ShipTo = shipRequest.ShipTo,
                Parcels = shipRequest.Parcels,
                ShipmentInformation = shipRequest.ShipmentInformation
            };
            dx.ShipmentInformation.ShipDate = DateTime.Now.ToString("MM/dd/yyyy");
            CopyShipRequestFieldsIntoShipResult();
            resultsReporter.ReportResults(shipRequest, dx, dispatcher);
            shipped = true;
        }
    }
}
