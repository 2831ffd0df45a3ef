/*
 * Begin and end dates held as strings, with no checks between them.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class NetCostDateRange
    {
        public string BeginDate { get; set; }
        public string EndDate { get; set; }
    }
}
