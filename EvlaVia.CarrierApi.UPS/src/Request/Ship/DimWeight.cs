/*
 * Weight string with its unit, held on the shipment Package as DimWeight.
 */
namespace EvlaVia.CarrierApi.UPS.V1.Request.Ship
{
    public class DimWeight
    {
        public UnitOfMeasurement UnitOfMeasurement { get; set; }
        public string Weight { get; set; }
    }
}
