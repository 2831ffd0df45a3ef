/*
 * Request body for labels on several containers, made up of the seller, the ship-from party and
 * the container list.
 */
using System.Collections.Generic;

namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class ShippingLabelMultiPackageRequest
    {
        public Party sellingParty { get; set; }
        public ShipFromParty shipFromParty { get; set; }
        public List<Container> containers { get; set; } = new List<Container>();
    }

    /// <summary>
    /// Has the same shape as Party but is a separate type.
    /// </summary>
    public class ShipFromParty
    {
        public string partyId { get; set; }
    }

}
