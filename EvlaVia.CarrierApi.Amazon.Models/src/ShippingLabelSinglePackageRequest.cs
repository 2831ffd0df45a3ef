/*
 * Request body for a single-package label, which names the seller and ship-from parties by
 * partyId.
 */
namespace EvlaVia.CarrierApi.Amazon.Models
{
    public class ShippingLabelSinglePackageRequest
    {
        public Party sellingParty { get; set; }
        public Party shipFromParty { get; set; }
    }
    public class Party
    {
        public string partyId { get; set; }
    }
}
