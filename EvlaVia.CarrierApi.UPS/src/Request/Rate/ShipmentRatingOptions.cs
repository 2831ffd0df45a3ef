/*
 * Holds two negotiated-rate indicator flags, each stored as a string.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Rate
{
    public class ShipmentRatingOptions
    {
        public string TPFCNegotiatedRatesIndicator { get; set; }
        public string NegotiatedRatesIndicator { get; set; }
    }
}
