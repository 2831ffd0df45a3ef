using System.Reflection;
using System.Threading;
using System.Windows.Threading;
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.Fedex;

namespace EvlaVia.Library.Shippers.FedEx
{
    /// <summary>
    /// FedEx through the FedEx desktop program: the order id is typed into it, and its results come
    /// back through the ship-result store, as for the other desktop programs.
    /// </summary>
    public class FedExShipper : Shipper
    {
        private readonly FedexScreenSimulator simulator;

        public FedExShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, null)
        {
            this.dispatcher = dispatcher;
            simulator = new FedexScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI);
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            simulator.BeginSendOrder(shipRequest.ShipmentInformation.TwiddlerId);
            ReportResults(cancelShipment);
            return shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = shipResultRepository.GetResults(cancelShipment);
            if (dx == null)
            {
                LogHelper.LogMessage("Ship Results are not found.", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
                return;
            }
            CopyShipRequestFieldsIntoShipResult();
            resultsReporter.ReportResults(shipRequest, dx, dispatcher);
            shipped = true;
        }
    }
}
