using System.Windows;
using System.Windows.Threading;
using EvlaVia.Configuration.Entities;
using EvlaVia.Library.Shippers.FreightPop.FreightPopLTL;

namespace EvlaVia.Library.Shippers.FreightPop.FreightPopParcel
{
    /// <summary>
    /// FreightPOP parcel: the order goes to FreightPOP through the same order import, from the same FreightPOP settings, as an LTL one.
    /// </summary>
    public class FreightPopParcelShipper : FreightPopLTLShipper
    {
        public FreightPopParcelShipper(ShipRequest shipRequest, Dispatcher dispatcher, Window workstationWindow) : base(shipRequest, dispatcher, workstationWindow)
        {
        }
    }
}
