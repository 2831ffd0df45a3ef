using System.Threading;
using System.Windows.Threading;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Library.Shippers.USPS
{
    /// <summary>
    /// A USPS desktop program (stamps or Endicia): the operator finishes the shipment in the program,
    /// which writes one result per parcel; the workstation then completes the shipment.
    /// </summary>
    public abstract class UspsShipper : Shipper
    {
        protected UspsShipper(ShipRequest shipRequest, Dispatcher dispatcher) : base(shipRequest, dispatcher)
        {
        }

        public abstract bool ShipComplete(AutoResetEvent cancelShipment);

        public abstract bool IsNextParcelProcessed(int NumberOfParcels, AutoResetEvent cancelShipment);
    }
}
