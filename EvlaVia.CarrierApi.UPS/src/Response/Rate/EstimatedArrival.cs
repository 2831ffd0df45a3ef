namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class EstimatedArrival
    {
        public Arrival Arrival { get; set; }
        public string BusinessDaysInTransit { get; set; }
        public Pickup Pickup { get; set; }
        public string DayOfWeek { get; set; }
        public string CustomerCenterCutoff { get; set; }
        public string DelayCount { get; set; }
        public string HolidayCount { get; set; }
        public string RestDays { get; set; }
        public string TotalTransitDays { get; set; }
    }
}
