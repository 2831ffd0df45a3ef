/*
 * Height value as a string with its unit, used by FreightDensityInfo.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class AdjustedHeight
    {
        public string Value { get; set; }
        public UnitOfMeasurement UnitOfMeasurement { get; set; }
    }
}
