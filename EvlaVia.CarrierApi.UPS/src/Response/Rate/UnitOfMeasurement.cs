/*
 * Unit code and description paired with weights and heights.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class UnitOfMeasurement
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
