namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class ServiceSummary
    {
        public Service Service { get; set; }
        public string GuaranteedIndicator { get; set; }
        public string Disclaimer { get; set; }
        public EstimatedArrival EstimatedArrival { get; set; }
        public string SaturdayDelivery { get; set; }
        public string SaturdayDeliveryDisclaimer { get; set; }
        public string SundayDelivery { get; set; }
        public string SundayDeliveryDisclaimer { get; set; }
    }
}
