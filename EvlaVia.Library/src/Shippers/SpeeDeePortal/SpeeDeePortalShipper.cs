using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Configuration.Helpers;
using EvlaVia.Expressions;
using EvlaVia.Helpers;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using EvlaVia.WPF.UserControls.Windows.Carriers.SpeeDeePortal;

namespace EvlaVia.Library.Shippers.SpeeDeePortal
{
    /// <summary>
    /// SpeeDee Portal carrier: ships an order by opening the SpeeDee Portal
    /// shipping window and reporting the result that window returns.
    /// </summary>
    public class SpeeDeePortalShipper : Shipper
    {
        #region private members
        private readonly object workstationWindow;
        #endregion

        #region constructors
        public SpeeDeePortalShipper(ShipRequest shipRequest, Dispatcher dispatcher, object workstationWindow) : base(shipRequest, dispatcher)
        {
            //worksation setup
            this.dispatcher = dispatcher;
            this.workstationWindow = workstationWindow;

        }
        #endregion

        #region methods

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            LogHelper.LogMessage("SpeeDeePortalShipper.ShipToCarrier() called for ship request " + shipRequest.Id + ".", "", "ShipToCarrier");

            if (shipRequest.IsAutomatedShipping)
            {
                throw new Exception("SpeeDee Portal does not support automated shipping yet. Ship this order from a EvlaVia workstation.");
            }
            if (System.Threading.Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
            {
                //Any thread that spins a WPF window (the shipping window) must be an STA thread.
                throw new Exception("SpeeDee Portal shipments must be started from a EvlaVia workstation screen. EvlaVia Pack connected shipments are not supported yet.");
            }
            var sdp = Config.SystemSetup.CarrierOptions.SpeeDeePortal;
            if (string.IsNullOrWhiteSpace(sdp.UserName) || string.IsNullOrWhiteSpace(sdp.Password))
            {
                throw new Exception("Missing SpeeDee Portal username/password; set them in Carrier Setup > SpeeDee Portal > General Setup.");
            }

            //default printer (a ~-named printer resource), resolved to the printer queue name
            Func<string, string> resolvePrinterQueue = name => string.IsNullOrWhiteSpace(name)
                ? ""
                : (EvlaViaResourceHelper.GetResourceValue("Printer", name) is string queue && !string.IsNullOrWhiteSpace(queue)
                    ? FormulaHelper.GetStringResult(queue.Replace("~", "."), shipRequest, null)
                    : "");
            if (string.IsNullOrWhiteSpace(sdp.LabelPrinter) || string.IsNullOrWhiteSpace(resolvePrinterQueue(sdp.LabelPrinter)))
            {
                throw new Exception("Please set up the SpeeDee Portal default label printer (Carrier Setup > SpeeDee Portal > General Setup). The configured printer may no longer exist on this PC.");
            }

            var defaults = new SpeeDeePortalShipmentDefaults
            {
                ResolvePrinterQueue = resolvePrinterQueue
            };

            var window = new SpeeDeePortalShipResponseWindow(shipRequest, defaults);
            dx = RunWindow(window, shipRequest);
            ReportShipped(dx, shipRequest, window.PortalUrl, () => ReportResults(cancelShipment));

            return true;
        }

        /// <summary>
        /// Reports a successful shipment. If reporting fails after the carrier accepted the
        /// shipment (tracking number on hand), the failure is logged and rethrown with a note
        /// for recording the shipment manually.
        /// </summary>
        /// <param name="result">The ship result (read, never modified).</param>
        /// <param name="shipRequest">The shipment request.</param>
        /// <param name="portalUrl">The carrier portal URL (for the post-ship note).</param>
        /// <param name="report">The action that reports the shipment.</param>
        internal static void ReportShipped(ShipResult result, ShipRequest shipRequest, string portalUrl, Action report)
        {
            try
            {
                report();
            }
            catch (Exception e)
            {
                bool carrierAccepted = result != null && result.ShipmentInformation != null
                    && !string.IsNullOrWhiteSpace(result.ShipmentInformation.MasterTrackingNumber);
                if (!carrierAccepted)
                {
                    throw;
                }
                string message = SpeeDeePortalShipResponseWindow.GetRecordFailedMessage(result.ShipmentInformation.LoadID, shipRequest, portalUrl);
                LogHelper.LogMessage(message + Environment.NewLine + "Recording error: " + e, "", "ReportShipped");
                throw new Exception(message, e);
            }
        }

        /// <summary>
        /// Runs the shipping window and extracts the result. A tracking number on the result
        /// means the carrier created the shipment. An unexpected error, or a window closed
        /// with a pending action, is surfaced with the pending action note; a window closed
        /// without a shipment cancels the ship request.
        /// </summary>
        /// <param name="window">The shipping window to run.</param>
        /// <param name="shipRequest">The shipment request.</param>
        /// <returns>The shipping result when the carrier shipped the order.</returns>
        internal static ShipResult RunWindow(SpeeDeePortalShipResponseWindow window, ShipRequest shipRequest)
        {
            try
            {
                window.ShowDialog();
            }
            catch (Exception e)
            {
                window.CloseAfterError();
                string pendingAction = window.GetPendingActionNote();
                if (pendingAction == null)
                {
                    throw;
                }
                LogHelper.LogMessage(pendingAction + Environment.NewLine + "Unexpected error: " + e, "", "RunWindow");
                throw new Exception(pendingAction, e);
            }
            ShipResult result = window.shipResult;
            bool carrierShipped = result != null && result.ShipmentInformation != null
                && !string.IsNullOrWhiteSpace(result.ShipmentInformation.MasterTrackingNumber);
            if (carrierShipped)
            {
                LogHelper.LogMessage("SpeeDee Portal shipment for ship request " + shipRequest.Id + ": order "
                    + result.ShipmentInformation.LoadID + ", tracking " + result.ShipmentInformation.MasterTrackingNumber + ".", "", "RunWindow");
                return result;
            }
            else
            {
                string pendingAction = window.GetPendingActionNote();
                if (pendingAction != null)
                {
                    LogHelper.LogMessage(pendingAction, "", "RunWindow");
                    throw new Exception(pendingAction);
                }
                LogHelper.LogMessage("SpeeDee Portal window closed without a shipment for ship request " + shipRequest.Id + "; marked cancelled.", "", "RunWindow");
                shipRequest.IsCancelled = true;
                return result;
            }
        }

        internal protected override void ReportResults(AutoResetEvent cancelShipment)
        {
            resultsReporter.ReportResults(shipRequest, dx, null);
        }
        #endregion
    }
}
