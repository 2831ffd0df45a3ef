using System;
using System.Threading;
using System.Windows.Threading;
using EvlaVia.Common.Models;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;

namespace EvlaVia.Library.Shippers.Redwood
{
    /// <summary>
    /// Redwood LTL: the writer hands the shipment to Redwood's process; once Redwood accepts it the
    /// shipment is reported as sent.
    /// </summary>
    public class RedwoodShipper : Shipper
    {
        private readonly object workstationWindow;

        public RedwoodShipper(ShipRequest shipRequest, Dispatcher dispatcher, object workstationWindow) : base(shipRequest, dispatcher)
        {
            this.dispatcher = dispatcher;
            this.workstationWindow = workstationWindow;
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            ServiceResponse response = new RedwoodWriter().CreateShipment(shipRequest);
            if (!response.IsSucceeded)
            {
                shipRequest.ErrorMessage = "Redwood: " + response.Message;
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
