/*
 * Begin and end dates as strings; no ordering between them is enforced.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class BlanketPeriod
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
    }
}
