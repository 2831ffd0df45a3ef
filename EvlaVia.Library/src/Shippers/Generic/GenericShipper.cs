/*
 * Completes a shipment without contacting any carrier. ReportResults builds a ShipResult from the
 * request's own shipment information and parcels. It then prints an address label, sets the ship
 * date, and passes the result with the stored dispatcher to resultsReporter. ShipToCarrier only
 * runs ReportResults and returns the shipped flag.
 */
using EvlaVia.Configuration;
using EvlaVia.Configuration.Entities;
using EvlaVia.Helpers;
using EvlaVia.Library.Labels;
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Threading;

namespace EvlaVia.Library.Shippers.Generic
{
    public class GenericShipper : Shipper
    {
        AddressLabel addressLabel = new AddressLabel();
        public GenericShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, null)
        {
            this.dispatcher = dispatcher;
        }
        public override bool ShipToCarrier(AutoResetEvent cancelShipment)
        {
            ReportResults(cancelShipment);
            LogHelper.LogMessage("Shipment has been ended.", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
            return shipped;
        }
        protected internal override void ReportResults(AutoResetEvent cancelShipment)
        {
            dx = new ShipResult();
            dx.ShipmentInformation = shipRequest.ShipmentInformation;
            dx.Parcels = shipRequest.Parcels;
            // The same request is passed as both arguments of Print.
            addressLabel.Print(shipRequest, shipRequest);
            // The date is written after the label prints, as month/day/four-digit year from the
            // local clock.
            dx.ShipmentInformation.ShipDate = DateTime.Now.ToString("MM/dd/yyyy");
            resultsReporter.ReportResults(shipRequest, dx, dispatcher);
            LogHelper.LogMessage ("Successful Shipment : Results have been successfully reported to ERP.", SysproLib.InstanceGuid, MethodBase.GetCurrentMethod().Name);
            shipped = true;
        }
    }
}
