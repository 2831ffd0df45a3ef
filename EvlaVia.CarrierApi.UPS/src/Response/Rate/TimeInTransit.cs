/*
 * Transit estimate for a rated shipment: pickup date, indicator strings, package bill type,
 * service summary and disclaimer text.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class TimeInTransit
    {
        public string PickupDate { get; set; }
        public string DocumentsOnlyIndicator { get; set; }
        public string PackageBillType { get; set; }
        public ServiceSummary ServiceSummary { get; set; }
        public string AutoDutyCode { get; set; }
        public string Disclaimer { get; set; }
    }
}
