/*
 * Adjusted handling-unit height as text, with its unit of measurement.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Response.Rate
{
    public class AdjustedHeight
    {
        public string Value { get; set; }
        public UnitOfMeasurement UnitOfMeasurement { get; set; }
    }
}
