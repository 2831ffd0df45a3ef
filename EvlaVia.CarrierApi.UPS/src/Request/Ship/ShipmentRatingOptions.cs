namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class ShipmentRatingOptions
    {
        public string NegotiatedRatesIndicator { get; set; }
        public string FRSShipmentIndicator { get; set; }
        public string RateChartIndicator { get; set; }
        public string TPFCNegotiatedRatesIndicator { get; set; }
        public string UserLevelDiscountIndicator { get; set; }
    }
}
