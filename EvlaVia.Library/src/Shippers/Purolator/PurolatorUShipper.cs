/*
 * Ships a request to Purolator by having a writer turn it into a response and, when that response
 * reports success, handing its package id to a screen simulator that enters the order. A failing
 * status instead surfaces as an exception carrying the response message.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using static EvlaVia.Configuration.Config;
using EvlaVia.Helpers;
using EvlaVia.Configuration.Entities;
using EvlaVia.Library;
using EvlaVia.Helpers.Purolator;

namespace EvlaVia.Library.Shippers.Purolator
{
    public class PurolatorUShipper : Shipper
    {
        private readonly PurolatorScreenSimulator simulator;
        private AutoResetEvent cancelShipment;
        private PurolatorResponse purolatorResponse = new PurolatorResponse();
        private PurolatorUWriter purolatorUWriter = new PurolatorUWriter();
        private PurolatorUReader purolatorUReader = new PurolatorUReader();

        public PurolatorUShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, null)
        {
            this.dispatcher = dispatcher;
            // The simulator is built in FlaUI mode only when the admin option equals exactly
            // "FLAUI"; any other value, including a different casing, selects the other mode.
            simulator = new PurolatorScreenSimulator(SystemSetup.AdminOptions.ScreenAutomationAPI == "FLAUI");
        }

        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            LogHelper.LogMessage("PurolatorShipper.Ship() method called.");
			
            purolatorResponse = purolatorUWriter.Process(shipRequest);
            LogHelper.LogMessage($"Purolator Response Status: {purolatorResponse.Status}, OrderId: {purolatorResponse.PackageId}, Message: {purolatorResponse.Message} ");

            this.cancelShipment = cancelShipment;

            // Statuses 0 and 1 both count as success; any other value, such as 2, takes the
            // throwing branch, so shipped is left unchanged and the TID is not incremented.
            if ((purolatorResponse.Status == 0 || purolatorResponse.Status == 1))
            {
                simulator.BeginSendOrder(purolatorResponse.PackageId);
                LogHelper.LogMessage($"Shipment has been added.");

                this.shipped = true;
                DefaultSettings.IncrementTID();
            }
            else
            {
                LogHelper.LogMessage($"Adding shipment has been failed.");
                throw new Exception(purolatorResponse.Message);
            }

            return this.shipped;
        }

        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {

        }
    }
}
