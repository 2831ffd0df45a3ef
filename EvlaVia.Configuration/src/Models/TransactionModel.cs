using System.Collections.Generic;
using EvlaVia.Configuration.Entities;

namespace EvlaVia.Configuration.Models
{
    /// <summary>A shipment exported from the log viewer: the ship request and the rows below it, read back for a re-ship.</summary>
    public class TransactionModel
    {
        public ShipRequest ShipRequest { get; set; }
        public List<Order> Orders { get; set; }
        public List<ShipmentInformation> ShipmentInformations { get; set; }
        public List<Parcel> Parcels { get; set; }
        public List<ShipTo> ShipTos { get; set; }
        public List<ERPEntity> ERPEntities { get; set; }
    }
}
