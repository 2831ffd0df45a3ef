/*
 * Starts a shipment in the DHL screen simulator, then reports its result. ShipToCarrier hands the
 * request's TwiddlerId to the simulator and then calls ReportResults. ReportResults waits on the
 * base repository for a result, using the cancel event, and reports what it finds. The shipped
 * flag that ReportResults sets is the value ShipToCarrier returns.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Helpers.DHL;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.DHL
{
    public class DhlShipper : Shipper
    {
        private DhlScreenSimulator simulator;
        public DhlShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, null)
        {
            this.dispatcher = dispatcher;
            // The simulator gets true only when the configured screen automation API is exactly
            // "FLAUI". The comparison is case-sensitive.
            this.simulator = new DhlScreenSimulator(Config.SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI");
        }
        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            simulator.BeginSendOrder(shipRequest.ShipmentInformation.TwiddlerId);
            ReportResults(cancelShipment);
            LogHelper.LogMessage("Shipment has been ended.", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
            return shipped;
        }
        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = shipResultRepository.GetResults(cancelShipment);
            // When no result comes back, shipped is left as it was and nothing is reported.
            if (dx == null)
            {
                LogHelper.LogMessage("Ship Results are not found.", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
                return;
            }
            // Request fields are copied into the result before reporting so the ERP report
            // includes them.
            CopyShipRequestFieldsIntoShipResult();
            resultsReporter.ReportResults(shipRequest, dx, null);
            LogHelper.LogMessage("Successful Shipment : Results have been reported to ERP successfully.", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
            shipped = true;
        }
    }
}
