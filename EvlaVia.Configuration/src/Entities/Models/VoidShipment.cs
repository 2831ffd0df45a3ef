/*
 * Bundles a ship request, its ship result and a carrier void into one object; the constructor
 * stores the three references as passed, without null checks.
 */
namespace EvlaVia.Configuration.Entities.Models
{
    public class VoidShipment
    {
        public ShipRequest ShipRequest { get; set; }
        public ShipResult ShipResult { get; set; }
        public CarrierVoid CarrierVoid { get; set; }
        public VoidShipment(CarrierVoid carrierVoid, ShipRequest shipRequest , ShipResult shipResult)
        {
            CarrierVoid = carrierVoid;
            ShipRequest = shipRequest;
            ShipResult = shipResult;
        }
    }
}
