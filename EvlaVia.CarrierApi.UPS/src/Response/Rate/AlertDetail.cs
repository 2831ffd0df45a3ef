/*
 * Alert code and description, plus element-level information locating the request element it
 * concerns.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class AlertDetail
    {
        public string Code { get; set; }
        public string Description { get; set; }
        public ElementLevelInformation ElementLevelInformation { get; set; }
    }
}
