/*
 * Billable weight as text with its unit of measurement; callers parse it.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class BillingWeight
    {
        public UnitOfMeasurement UnitOfMeasurement { get; set; }
        public string Weight { get; set; }
    }
}
