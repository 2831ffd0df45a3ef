/*
 * Carries a selling party and a ship-from party as two settable properties.
 */
namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class ShippingLabelMultiPackageRequest_legacy
    {
        public Party sellingParty { get; set; }
        public ShipFromParty shipFromParty { get; set; }
    }
}
